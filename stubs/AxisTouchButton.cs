// Stands in for the engine's standard-assets touch button that Touch2 finds under "Canvas": only the
// member that Touch2 calls. It records the jump press for a character control to read.
using UnityEngine;

public class AxisTouchButton : MonoBehaviour
{
    public bool jump;

    public void setJumpBool()
    {
        jump = true;
    }
}
