using UnityEngine;

/// <summary>
/// Moves a platform that fell behind the camera ahead of the others, with a new block and the daily
/// challenge's next letter on it.
/// </summary>
public class PlatformManager : MonoBehaviour
{
    public static PlatformManager instance;
    public float platformLength;
    public int numberOfPlatforms;

    void Awake()
    {
        instance = this;
    }

    internal void RePosition(Transform platform)
    {
        platform.position += new Vector3(0, 0, platformLength * numberOfPlatforms);
        BlockManager.instance.GenerateBlock(platform);

        // The letter lies in the middle lane, before the block's first item at z = 20.
        GameObject alphabet = _DailyChallengeManager.Instance.GetAlphabet();
        if (alphabet != null)
            alphabet.transform.position = platform.position + new Vector3(GameManager.instance.lanePositions[1], 1, 10);
    }
}
