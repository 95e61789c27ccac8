namespace AnimationOrTween
{
	/// <summary>
	/// Constants used by the animation.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// Animation will play in reverse. Does not support 'ifDisabledThen' checks.
		/// </summary>

		Reverse = -1,

		/// <summary>
		/// Animation will play back and forth. Does not support 'ifDisabledThen' checks.
		/// </summary>

		Toggle = 0,

		/// <summary>
		/// Animation will play forward normally.
		/// </summary>

		Forward = 1,
	}

	/// <summary>
	/// Controls how it is determined if the animation should be enabled and played.
	/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// Default behavior. If the animation isn't enabled, it won't play.
		/// </summary>

		DoNothing = 0,

		/// <summary>
		/// ONLY works if reverting, and the object is disabled. Enables it and plays the animation in reverse.
		/// </summary>

		EnableThenPlay = 1,

		/// <summary>
		/// Ignores the object's disabled state. This doesn't enable the object, but plays the animation regardless.
		/// </summary>

		IgnoreDisabledState = 2,
	};

	/// <summary>
	/// Controls when the target object will be disabled.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Object will be left active.
		/// </summary>

		DoNotDisable = 0,

		/// <summary>
		/// Target object will be disabled after the object has been played backwards.
		/// </summary>

		DisableAfterReverse = -1,

		/// <summary>
		/// Target object will be disabled after the object has been played forward.
		/// </summary>

		DisableAfterForward = 1,
	};

	/// <summary>
	/// Control when the animation will be triggered.
	/// </summary>

	public enum Trigger
	{
		/// <summary>
		/// Animation will play when the object with the collider gets clicked.
		/// </summary>

		OnClick = 0,

		/// <summary>
		/// Animation will play when the mouse hovers over it.
		/// </summary>

		OnHover = 1,

		/// <summary>
		/// Animation will play when the object gets pressed.
		/// </summary>

		OnPress = 2,

		/// <summary>
		/// Animation will play when the mouse starts hovering over it.
		/// </summary>

		OnHoverTrue = 3,

		/// <summary>
		/// Animation will play when the mouse stops hovering over it.
		/// </summary>

		OnHoverFalse = 4,

		/// <summary>
		/// Animation will play when the object gets pressed down.
		/// </summary>

		OnPressTrue = 5,

		/// <summary>
		/// Animation will play when the object gets released.
		/// </summary>

		OnPressFalse = 6,

		/// <summary>
		/// Animation will play when the script's Play function gets called.
		/// </summary>

		OnActivate = 7,

		/// <summary>
		/// Animation will play when the script's Play(true) gets called.
		/// </summary>

		OnActivateTrue = 8,

		/// <summary>
		/// Animation will play when the script's Play(false) gets called.
		/// </summary>

		OnActivateFalse = 9,

		/// <summary>
		/// Animation will play when the object gets double-clicked.
		/// </summary>

		OnDoubleClick = 10,

		/// <summary>
		/// Animation will play when the object gets selected or deselected.
		/// </summary>

		OnSelect = 11,

		/// <summary>
		/// Animation will play when the object gets selected.
		/// </summary>

		OnSelectTrue = 12,

		/// <summary>
		/// Animation will play when the object gets deselected.
		/// </summary>

		OnSelectFalse = 13,
	}
}
