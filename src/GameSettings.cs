/*
 * Holds a static flag that the private initalize method sets once.
 */
using UnityEngine;
using UnityEngine.UI;
public class GameSettings : MonoBehaviour
{
    public static bool init = false;
    static void initalize()
    {
        if (init) return;
        init = true;
    }

}
