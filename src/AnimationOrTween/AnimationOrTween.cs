/// <summary>
/// Playing Animation and Tween.
/// </summary>

namespace AnimationOrTween
{
	public enum Trigger
	{
		OnClick,
		OnHover,
		OnPress,
		OnHoverTrue,
		OnHoverFalse,
		OnPressTrue,
		OnPressFalse,
		OnActivate,
		OnActivateTrue,
		OnActivateFalse,
		OnDoubleClick,
		OnSelect,
		OnSelectTrue,
		OnSelectFalse,
	}

	/// <summary>
	/// DisableCondition reuses these same -1, 0 and 1 values.
	/// </summary>
	public enum Direction
	{
		Reverse = -1,
		Toggle  = 0,
		Forward = 1,
	}

	/// <summary>
	/// Members are bit flags and can be combined with |.
	/// </summary>
	public enum EnableCondition
	{
		DoNothing			= 0,
		EnableThenPlay		= 1 << 0,
		IgnoreDisabledState = 1 << 1,
	}

	public enum DisableCondition
	{
		/// <summary>
		/// Signs match Direction: -1 pairs with Reverse, 1 with Forward.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}
