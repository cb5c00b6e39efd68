/*
 * Turns held remote-control keys into one-shot button events, polled once per frame in Update. For
 * each of the left, right, up, down, OK and back keys, a press flag lets the matching event fire
 * once when the key is first seen held and records the time. While the key stays held, further
 * firing is blocked until btnWaitTime seconds pass or the key is released, after which the next
 * held frame fires again.
 */
using UnityEngine;
using System;

namespace Solvirex.Dalrarix.Networking
{
public class RemoteController : Singleton<RemoteController>, ISwipeEvent
{
    #region Items

    public enum Actions
    {
        None = 0,
        Down = 1,
        LongPress = 2,
        Tap = 3,
        Swipe = 4,
        Drag = 5
    }

    public enum UnitTypes
    {
        Millimeter = 0,
        Centimeter = 1,
        Inch = 2,
        Pixel = 3
    }

	public enum SwipeDirection
	{
		None = 0,
		Down = 1,
		Up = 2,
		Left = 3,
		Right = 4
	}
	
    #endregion

    #region Event

    public event Action OnButtonLeftClicked;
    public event Action OnButtonRightClicked;
    public event Action OnButtonUpClicked;
    public event Action OnButtonDownClicked;
    public event Action OnButtonOkClicked;
    public event Action OnButtonMenuClicked;
    public event Action OnButtonBackClicked;
	
	public event Action<SwipeDirection> OnSwipe;
	
    #endregion

    #region Member

    /// <summary>
    /// Per-key press flags: true means that key's event has fired and must not fire again until the
    /// key is released or its wait runs out.
    /// </summary>
    bool isLeft;
    bool isRight;
    bool isUp;
    bool isDown;
    bool isOk;
    bool isEscape;
    bool isMenu;

    /// <summary>
    /// Time.time at which each key's event last fired, compared with btnWaitTime to allow a repeat.
    /// </summary>
    float leftTime;
    float rightTime;
    float upTime;
    float downTime;
    float centerTime;
    float escapeTime;
    float menuTime;

    /// <summary>
    /// Seconds a key must stay held before its event repeats. With the default 2, a left key held
    /// from t=10 fires at 10, clears its flag on the first frame at or after 12, and fires again on
    /// the following frame.
    /// </summary>
    public float btnWaitTime = 2;


    #endregion

    #region inherit

    public void Init()
    {
    }

    #endregion

    // Use this for initialization
    void Start()
    {
        isLeft = false;
        isRight = false;
        isUp = false;
        isDown = false;
        isOk = false;
        isEscape = false;
        isMenu = false;
    }

    /// <summary>
    /// Matched as the OK key alongside JoystickButton0.
    /// </summary>
    KeyCode DPAD_CENTER = (KeyCode)10;

    // Update is called once per frame
    void Update()
    {
        // Fires on the first held frame and afterwards only once the wait has elapsed; every other
        // key below follows the same steps.
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            if (!isLeft)
            {
                isLeft = true;

                if (OnButtonLeftClicked != null)
                    OnButtonLeftClicked();

                leftTime = Time.time;
            }
            else
            {
                // Clearing the flag here does not fire anything; the event fires on the next frame
                // the key is still held.
                if (Time.time >= leftTime + btnWaitTime)
                {
                    isLeft = false;
                }
            }
        }

        // Release clears the flag, so the next press fires at once without waiting out
        // btnWaitTime.
        if (Input.GetKeyUp(KeyCode.LeftArrow))
        {
            isLeft = false;
        }

        if (Input.GetKey(KeyCode.RightArrow))
        {
            if (!isRight)
            {
                isRight = true;

                if (OnButtonRightClicked != null)
                    OnButtonRightClicked();

                rightTime = Time.time;
            }
            else
            {
                if (Time.time >= rightTime + btnWaitTime)
                {
                    isRight = false;
                }
            }
        }

        if (Input.GetKeyUp(KeyCode.RightArrow))
        {
            isRight = false;
        }


        if (Input.GetKey(KeyCode.UpArrow))
        {
            if (!isUp)
            {
                isUp = true;

                if (OnButtonUpClicked != null)
                    OnButtonUpClicked();

                upTime = Time.time;
            }
            else
            {
                if (Time.time >= upTime + btnWaitTime)
                {
                    isUp = false;
                }
            }
        }

        if (Input.GetKeyUp(KeyCode.UpArrow))
        {
            isUp = false;
        }

        if (Input.GetKey(KeyCode.DownArrow))
        {
            if (!isDown)
            {
                isDown = true;

                if (OnButtonDownClicked != null)
                    OnButtonDownClicked();

                downTime = Time.time;
            }
            else
            {
                if (Time.time >= downTime + btnWaitTime)
                {
                    isDown = false;
                }
            }
        }

        if (Input.GetKeyUp(KeyCode.DownArrow))
        {
            isDown = false;
        }

        // Both keys share one flag and one timestamp, so holding both raises OnButtonOkClicked
        // once, not twice.
        if (Input.GetKey(DPAD_CENTER) || Input.GetKey(KeyCode.JoystickButton0))
        {
            if (!isOk)
            {
                isOk = true;

                if (OnButtonOkClicked != null)
                    OnButtonOkClicked();

                centerTime = Time.time;
            }
            else
            {
                if (Time.time >= centerTime + btnWaitTime)
                {
                    isOk = false;
                }
            }
        }

        // Releasing either OK key clears the shared flag, even if the other is still held.
        if (Input.GetKeyUp(DPAD_CENTER) || Input.GetKeyUp(KeyCode.JoystickButton0))
        {
            isOk = false;
        }

		
		
        // Escape raises OnButtonBackClicked under the same fire, wait and repeat rule.
        if (Input.GetKey(KeyCode.Escape))
        {
            if (!isEscape)
            {
                isEscape = true;

                if (OnButtonBackClicked != null)
                    OnButtonBackClicked();

                escapeTime = Time.time;
            }
            else
            {
                if (Time.time >= escapeTime + btnWaitTime)
                {
                    isEscape = false;
                }
            }
        }

        if (Input.GetKeyUp(KeyCode.Escape))
        {
            isEscape = false;
        }
    }
}
}
