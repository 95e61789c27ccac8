/*
 * Steers the car from an on-screen wheel, the keyboard's Horizontal axis or device tilt. It keeps
 * one wheel angle, total, in degrees, and writes total divided by CarController.divider into the
 * controller's steer field. A mouse press inside steeringRect2 grabs the wheel; OnDown and OnDrag
 * then turn the pointer's angle around the wheel centre into changes of total. OnUp starts a
 * spring-back that moves total toward zero each frame. OnGUI clamps total to ±270 and draws the
 * wheel texture rotated by it.
 */
using UnityEngine;

public class Rotation : MonoBehaviour
{
    private bool flag=false;
    private bool isMouseUp=false;
    private Rect steeringRect;
    private Rect steeringRect2;
    public Texture2D texture_steering;

    private float stx;
    private float sty;

    private CarController carScript;

    private Vector2 p1;
    private Vector2 p2;
    private float angle2;
    private float angle1;

    float total;
    float prevtotal;
    bool isClockwise;
    bool isPaused;

    bool isSensorEnabled;
    string sensorKey = "isSensorOn";
    bool disableSteering;
    /// <summary>
    /// Tilt gain: an acceleration.x of 0.2 gives total = 0.2 * 900 = 180 degrees.
    /// </summary>
    float smoothingFactor=900;
    
    private int Platform;  
    public static bool stopsteer=true;

    void Pause(bool val) {
        isPaused = val;
    }

    void Start()
    {
        texture_steering = (Texture2D)Resources.Load("steering", typeof(Texture2D));

        sty = Utils.getY(220);
        stx = Utils.getX(20);

        // A missing key (-1) or 0 means touch steering, and 1 means tilt; any other value leaves
        // tilt off.
        if (PlayerPrefs.GetInt(sensorKey, -1) == -1 || PlayerPrefs.GetInt(sensorKey, -1) == 0)
        {
            isSensorEnabled = false;
        }
        else if (PlayerPrefs.GetInt(sensorKey, -1) == 1)
        {
            isSensorEnabled = true;
        }

        flag = false;

        carScript = (CarController)transform.GetComponent("CarController");

        steeringRect = new Rect(stx, sty, Utils.getX(texture_steering.width + 50), Utils.getY(texture_steering.height + 50));
        // The hit area starts at the left screen edge, 30 units above the drawn wheel, and is
        // larger than the wheel.
        steeringRect2 = new Rect(0, sty - 30, Utils.getX(texture_steering.width + 60), Utils.getY(texture_steering.height + 140));

        Platform = (int)Application.platform;
    }

    void Update()
    {
        if (isSensorEnabled)
        {
            if (!disableSteering)
            {
                // In tilt mode this flag keeps OnGUI from drawing the wheel texture.
                disableSteering = true;
            }

            // Inside the ±0.1 dead zone the wheel is released and springs back; outside it, total
            // is set directly from the tilt rather than accumulated.
            if (Input.acceleration.x > 0.1f)
            {
                isMouseUp = false;
                total = (Input.acceleration.x) * smoothingFactor;
                carScript.steer = total / carScript.divider;

                OnDown(new Vector2(Input.acceleration.x, Input.acceleration.y));
                OnDrag(new Vector2(Input.acceleration.x, Input.acceleration.y));
            }
            else if (Input.acceleration.x < -0.1f)
            {
                isMouseUp = false;
                total = (Input.acceleration.x) * smoothingFactor;
                carScript.steer = total / carScript.divider;

                OnDown(new Vector2(Input.acceleration.x, Input.acceleration.y));
                OnDrag(new Vector2(Input.acceleration.x, Input.acceleration.y));
            }
            else
            {
                OnUp();
            }
        }
        else
        {
            if (Input.GetAxis("Horizontal") > 0)
            {
                isMouseUp = false;
                // Keyboard input adds 8 degrees per frame at full axis, so holding it for 10
                // frames gives 80; OnGUI caps the total.
                total = total + (Input.GetAxis("Horizontal") * 8);
                carScript.steer = total / carScript.divider;
            }
            if (Input.GetAxis("Horizontal") < 0)
            {
                isMouseUp = false;
                total = total + (Input.GetAxis("Horizontal") * 8);
                carScript.steer = total / carScript.divider;
            }

            // Only a press inside the wheel's area grabs it; the wheel then turns until release.
            if (Input.GetMouseButtonDown(0))
            {
                flag = isInBounds(Input.mousePosition);
                if (flag)
                    OnDown(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
            }

            if (Input.GetMouseButton(0) && flag)
            {
                OnDrag(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
            }
            else if (Input.GetMouseButtonUp(0))
            {
                OnUp();
            }
        }

        // Spring-back moves total toward 0 by Utils.getX(14) each frame and snaps it to 0 when it
        // crosses, which ends the release; it halts while Pause(true) is in effect.
        if(!isPaused){
            int c = Input.touchCount;
            Ray ray;
            if(isMouseUp) {
                if(total > 0) {
                    total = total - Utils.getX(14);
                    if (total < 0) {
                        total = 0;
                        isMouseUp = false;
                    }
                    carScript.steer = total / carScript.divider;
                }
                else if (total < 0) {
                    total = total + Utils.getX(14);
                    if(total > 0){
                        total = 0;
                        isMouseUp = false;
                    }
                    carScript.steer = total / carScript.divider;
                }
            }
        }
    }


    RaycastHit hit;
    RaycastHit hit2;

    private int steeringTouchPoint;

    private bool isInBounds(Vector2 position)
    {
        // Input.mousePosition counts y from the bottom and GUI rects count from the top, so y is
        // flipped before the test.
        Vector2 p = new Vector2(position.x, Screen.height - position.y);
        return steeringRect2.Contains(p);
    }
	
    private void OnDown(Vector2 touch)
    {
        isMouseUp = false;
        p1 = touch;
        // The centre is the middle of the wheel rect, converted to bottom-up screen y so it
        // matches mouse coordinates.
        angle1 = GetAngleOfLineBetweenTwoPoints(new Vector2(stx + (steeringRect.width / 2), Screen.height - sty - (steeringRect.height / 2)), p1);
    }

	private void OnDrag(Vector2 touch)
    {
        // angle2 is measured for p1, the point stored on the previous call, before p1 moves to the
        // new touch; the first drag after OnDown therefore adds nothing.
        angle2 = GetAngleOfLineBetweenTwoPoints(new Vector2(stx + (steeringRect.width / 2), Screen.height - sty - (steeringRect.height / 2)), p1);

        if(total > 270)
        {
            total = 270;
        }
        if(total < -270)
        {
            total = -270;
        }

        // Truncating to int drops changes under one degree, and a step whose angles differ in
        // sign, as when crossing 0 or 180, changes nothing.
        int i1 = (int)angle1;
        int i2 = (int)angle2;

        if(i1 != i2)
        {
            // With y pointing up, a falling angle is a clockwise turn and raises total: going from
            // -30 to -40 adds 10, and so does going from 30 to 20.
            if(i1 < 0 && i2 < 0)
            {
                total = total + Mathf.Abs(i2) - Mathf.Abs(i1);
                carScript.steer = total / carScript.divider;
            }
            if(i1 > 0 && i2 > 0)
            {
                total = total + Mathf.Abs(i1) - Mathf.Abs(i2);
                carScript.steer = total / carScript.divider;
            }
            if(total >= prevtotal)
            {
                isClockwise = true;
			}
            else if(total <= prevtotal)
            {
                isClockwise = false;
            }
            prevtotal = total;
        }

        angle1 = angle2;
        p1 = touch;
    }

    private void OnUp()
    {
        angle1 = angle2;
        // Update's spring-back waits for this flag.
        isMouseUp = true;
    }

	private float GetAngleOfLineBetweenTwoPoints(Vector2 p1, Vector2 p2)
    {
        float xDiff = p2.x - p1.x;
        float yDiff = p2.y - p1.y;
        return Mathf.Atan2(yDiff, xDiff) * (180.0f / Mathf.PI);
    }

    void OnGUI()
    {
        if (this.transform != null)
        {

            if(total > 270)
            {
                total = 270;
            }
            if(total < -270)
            {
                total = -270;
            }

            GUI.color = new Color32(255, 255, 255, 150);
            GUI.depth = 2;
            GUI.color = new Color32(255, 255, 255, 255);

            // The rotation applies to all GUI drawn after it in this OnGUI, around the wheel
            // centre in top-down GUI coordinates.
            GUIUtility.RotateAroundPivot(total, new Vector2(stx + (steeringRect.width / 2), sty + (steeringRect.height / 2)));

            // The wheel is hidden once time is over, while paused, in tilt mode, or when stopsteer
            // is false.
            if (stopsteer==true && !TimeController.isTimeOver &&!TimeController.isGamePaused && disableSteering==false){
                GUI.DrawTexture(steeringRect, texture_steering);
            }
        }
    }
}
