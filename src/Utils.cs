/*
 * Static helpers scale positions laid out for an 800 by 480 screen to the current screen size;
 * getX and percX compute the same value, as do getY and percY.
 */
using UnityEngine;
public class Utils
{
    //make utility class

    public static float getX(float valX)
    {
        // Example: 400 on a 1600-pixel-wide screen gives 50, then 800.
        float var = (valX / 800.00f) * 100.00f;

        return ((var / 100.00f) * Screen.width);

    }

    public static float getY(float valY)
    {
        float var = (valY / 480.00f) * 100.00f;
        return ((var / 100.00f) * Screen.height);

    }


    public bool isBackKeyPressed()
    {
        return Input.GetKeyDown(KeyCode.Escape);
    }

    public static float percX(float valX)
    {

        float var = (valX / 800.00f) * 100.00f;

        return ((var / 100.00f) * Screen.width);
    }
    public static float percY(float valY)
    {
        float var = (valY / 480.00f) * 100.00f;

        return ((var / 100.00f) * Screen.height);
    }



}
