/// <summary>
/// The type of ammo that each gun uses.
/// </summary>
public enum F3DFXType
{
    /// <summary>
    /// Fast, medium damage.
    /// </summary>
    Vulcan,

    /// <summary>
    /// Fast, low damage.
    /// </summary>
    SoloGun,

    /// <summary>
    /// Medium speed, high damage.
    /// </summary>
    Sniper,

    /// <summary>
    /// Short range, medium speed, high damage.
    /// </summary>
    ShotGun,

    /// <summary>
    /// Medium speed, homing, medium damage.
    /// </summary>
    Seeker,

    /// <summary>
    /// Fast, concentrated damage in one shot.
    /// </summary>
    RailGun,

    /// <summary>
    /// Works with a continuous beam effect. Medium speed and damage.
    /// </summary>
    PlasmaGun,

    /// <summary>
    /// Fast, high continuous damage.
    /// </summary>
    PlasmaBeam,
    
    /// <summary>
    /// Fast, high very long continuous damage.
    /// </summary>
    PlasmaBeamHeavy,
    
    /// <summary>
    /// Fast, medium continuous damage.
    /// </summary>
    LightningGun,

    /// <summary>
    /// Fast, medium continuous damage.
    /// </summary>
    FlameRed,

    /// <summary>
    /// Fast, concentrated damage in one shot (like rail gun), but requires more time to charge.
    /// </summary>
    LaserImpulse
}
