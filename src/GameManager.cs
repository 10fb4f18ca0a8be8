using UnityEngine;

/// <summary>
/// Flags that outlive scene loads: one instance for the whole run.
/// </summary>
public class GameManager {

	public static readonly GameManager Instance = new GameManager();

	/// <summary>
	/// False until the menu has loaded once; the logo shows only on that first load.
	/// </summary>
	public bool b_IsFirstTime;
	public bool b_ExitDialogEnable;

	// Each repeat flag replays its scene once; selection sets them all again.
	public bool Repeat;
	public bool RepeatShine;
	public bool RepeatGrip;
	public bool RepeatBaseCut;
	public bool BaseShine;
	public bool BaseStickers;
	public bool BaseCircle;

	/// <summary>
	/// true for the bat, false for the baseball.
	/// </summary>
	public bool BatNo;
}
