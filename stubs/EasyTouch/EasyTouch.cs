// Replacement for the EasyTouch asset, not its code: it reads the mouse each frame and turns a
// drag into the swipe events that the games listen to.
using UnityEngine;

public class Gesture
{
    public EasyTouch.SwipeType swipe;
}

public class EasyTouch : MonoBehaviour
{
    public enum SwipeType { Left, Right, Up, Down }

    public delegate void SwipeHandler(Gesture gesture);

    public static event SwipeHandler On_SwipeStart;
    public static event SwipeHandler On_SwipeEnd;

    const float swipeLength = 10;  // pixels a press must move to be a swipe
    Vector3 from;
    bool pressed, swiping;

    void Update()
    {
        Vector3 drag = Input.mousePosition - from;
        if (Input.GetMouseButton(0))
        {
            if (!pressed)
            {
                pressed = true;
                from = Input.mousePosition;
            }
            else if (!swiping && drag.x * drag.x + drag.y * drag.y > swipeLength * swipeLength)
            {
                swiping = true;
                if (On_SwipeStart != null) On_SwipeStart(Swipe(drag));
            }
        }
        else if (pressed)
        {
            pressed = false;
            if (swiping && On_SwipeEnd != null) On_SwipeEnd(Swipe(drag));
            swiping = false;
        }
    }

    // The direction of the larger axis of the drag; screen y grows upward.
    static Gesture Swipe(Vector3 drag)
    {
        var gesture = new Gesture();
        if (System.Math.Abs(drag.x) > System.Math.Abs(drag.y))
            gesture.swipe = drag.x < 0 ? SwipeType.Left : SwipeType.Right;
        else
            gesture.swipe = drag.y < 0 ? SwipeType.Down : SwipeType.Up;
        return gesture;
    }
}
