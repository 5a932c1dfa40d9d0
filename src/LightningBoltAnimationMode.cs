/// <summary>
/// Enumerates the ways a lightning bolt's animation can be played back.
/// </summary>
public enum LightningBoltAnimationMode
{
	None,
	Random,
	Loop,
	PingPong
}
