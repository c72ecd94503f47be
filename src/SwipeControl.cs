/*
 * Reads presses of the first mouse button, or a touch, as swipes. A press records the start time
 * and position, and a release measures the drag, classifies it as Left, Right, Up or Down and
 * calls the matching PlayerScript method. A press in the Start state also calls StartGame. Presses
 * count only while the state is Playing and no Roll or Jump animation is running.
 */
using UnityEngine;

public class SwipeControl : MonoBehaviour
{
    private float touchStartingTime;
    private float touchEndingTime;

    private Vector2 touchStartingPos;
    private Vector2 touchEndingPos;

    public float maxTimeToConsiderSwipe = 1.0f;
    public float minDistanceToConsiderSwipe = 0.5f;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            OnTouchStart();
        }
        else if (Input.GetMouseButtonUp(0))
        {
            OnTouchEnd();
        }
    }


    void OnTouchStart()
    {

        // There is no return here: if StartGame leaves the state at Playing, the check below lets
        // this same press begin a swipe.
        if(MyGame.gameState==MyGame.GameState.Start)
        {
            GameManager.instance.StartGame();
        }


        if (MyGame.gameState != MyGame.GameState.Playing)
        {
            return;
        }

        // A press during Roll or Jump leaves the stored start unchanged, so the next release is
        // measured against the last recorded press.
        if(PlayerAnimationController.instance._animation.IsPlaying("Roll") || PlayerAnimationController.instance._animation.IsPlaying("Jump"))
        {
            return;
        }

        // Replays the run animation on each accepted press, unless the jetpack is enabled.
        if (!PlayerPowerManager.instance.isJetpackEnabled)
        {
            PlayerAnimationController.instance.PlayRunAnimation();
        }

        touchStartingTime = Time.time;
        touchStartingPos = Input.mousePosition;

    }

    void OnTouchEnd()
    {
        if (MyGame.gameState != MyGame.GameState.Playing)
        {
            return;
        }

        touchEndingPos = Input.mousePosition;
        touchEndingTime = Time.time;

        float swipeDistance = Vector2.Distance(touchStartingPos, touchEndingPos);

        // Drags shorter than 20 pixels count as taps and do nothing.
        if (swipeDistance < 20f)
        {
            return;
        }

        float swipeTime = touchEndingTime - touchStartingTime;

        Vector2 touchDirection = touchEndingPos - touchStartingPos;

        // Vector2.Angle is unsigned, 0 to 180 degrees from screen-left, so the y comparison below
        // tells up from down. For example, a drag of (-100, 30) gives about 17 degrees, Left. A
        // drag of (10, 100) gives about 96 degrees, Up. A drag of (100, 0) gives 180 degrees,
        // Right.
        float angle = Vector2.Angle(touchDirection, -Vector2.right);

        // A drag with equal y values takes the else branch, where its angle of 0 or 180 still
        // gives Left or Right.
        if (touchEndingPos.y > touchStartingPos.y)
        {
            if (angle >= 0f && angle < 45)
            {
                Swiped(SwipeDirection.Left);
            }
            else if (angle >= 45f && angle < 135f)
            {
                Swiped(SwipeDirection.Up);
            }
            else if (angle >= 135f && angle <= 180f)
            {
                Swiped(SwipeDirection.Right);
            }
            else
            {
                Debug.LogError(angle);
            }
        }
        else
        {
            if (angle >= 0f && angle < 45)
            {
                Swiped(SwipeDirection.Left);
            }
            else if (angle >= 45f && angle < 135f)
            {
                Swiped(SwipeDirection.Down);
            }
            else if (angle >= 135f && angle <= 180f)
            {
                Swiped(SwipeDirection.Right);
            }
            else
            {
                Debug.LogError(angle);
            }
        }
    }

    private void Swiped(SwipeDirection swipedDirection)
    {
        // Jump and Roll are checked again because the animation state can change between press and
        // release.
        if (swipedDirection == SwipeDirection.Up)
        {
            if (PlayerAnimationController.instance._animation.IsPlaying("Jump"))
            {
                return;
            }

            PlayerScript.instance.UpSwiped();
        }
        else if (swipedDirection == SwipeDirection.Right)
        {
            PlayerScript.instance.RightSwiped();
        }
        else if (swipedDirection == SwipeDirection.Left)
        {
            PlayerScript.instance.LeftSwiped();
        }
        else if (swipedDirection == SwipeDirection.Down)
        {
            if(PlayerAnimationController.instance._animation.IsPlaying("Roll"))
            {
                return;
            }

            PlayerScript.instance.DownSwiped();
        }

    }
}
