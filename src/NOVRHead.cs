/*
 * In Awake, before any Start runs, this creates the Cardboard SDK and switches its VR mode off.
 */
using UnityEngine;

public class NOVRHead : CardboardHead {
    void Awake () {
  		Cardboard.Create();
  		Cardboard.SDK.VRModeEnabled = false;
    }
}
