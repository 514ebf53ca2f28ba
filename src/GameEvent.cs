using UnityEngine;
/// <summary>
/// enum variable to keep track of game state
/// </summary>
public enum GameEvent
{
	/// <summary>
	/// Default is the zero value, so an unset GameEvent reads as Default.
	/// </summary>
	Default,
	OnHome,
	OnSetting,
	OnPause,
	OnGameOver,
	OnLevelFinished,
	OnLevelFailed,
	OnMenuAnimation,
	OnGameHUD
}
