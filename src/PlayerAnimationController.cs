/*
 * Each Awake stores itself in instance, through which callers play the "Run" clip of _animation.
 */
using UnityEngine;

public class PlayerAnimationController : MonoBehaviour
{
    public static PlayerAnimationController instance;
    public Animation _animation;

    void Awake()
    {
        instance = this;
    }

    internal void PlayRunAnimation()
    {
        _animation.Play("Run");
    }
}
