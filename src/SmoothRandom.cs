/*
 * Turns elapsed time into smooth pseudo-random values by sampling one shared FractalNoise created
 * on first use.
 */
using UnityEngine;

public class SmoothRandom
{
	private static FractalNoise s_Noise;

	public static Vector3 GetVector3( float speed )
	{
		float t = Time.time * 0.01f * speed;

		return new Vector3(
			Get().HybridMultifractal( t, 15.73f, 0.58f ),
			Get().HybridMultifractal( t, 63.94f, 0.58f ),
			Get().HybridMultifractal( t, 0.2f, 0.58f ) );
	}


	public static float Get( float speed )
	{
		float t = Time.time * 0.01f * speed;

		// Scales t by a further 0.01, so this value changes 100 times slower than GetVector3 at
		// the same speed.
		return Get().HybridMultifractal( t * 0.01f, 15.7f, 0.65f );
	}

	private static FractalNoise Get()
	{
		if( s_Noise == null )
			s_Noise = new FractalNoise( 1.27f , 2.04f , 8.36f );

		return s_Noise;
	}


}
