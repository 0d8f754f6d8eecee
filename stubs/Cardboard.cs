// Stand-in for the Cardboard VR SDK (Cardboard, CardboardHead): no head tracking or stereo view. The
// SDK object keeps whether VR mode is on, and the head stays where the host puts it.
public class Cardboard
{
    public static Cardboard SDK { get; internal set; }

    public bool VRModeEnabled { get; set; } = true;

    public static void Create()
    {
        if (SDK == null)
            SDK = new Cardboard();
    }
}

public class CardboardHead : UnityEngine.MonoBehaviour { }
