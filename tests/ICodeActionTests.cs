/*
 * Checks that each secondary-touch action reads the static AndroidInput value set just before it,
 * copies that value into its Fsm output fields in OnEnter and reports IsFinished right away. Each
 * test writes AndroidInput first, because the actions only read it.
 */
using ICode;
using ICode.Actions.UnityInput;
using UnityEngine;
using Xunit;

public class ICodeActionTests : EngineTest
{
	[Fact]
	public void GetSecondaryTouchStoresSetOutputsOnly() {
		// Index 1 selects the second touch, so none of the default first Touch's values should
		// reach the outputs.
		AndroidInput.SetSecondaryTouches(new Touch(), new Touch { position = new Vector2(3, 4), deltaPosition = Vector2.one, tapCount = 2, deltaTime = .5f });
		var a = new GetSecondaryTouch { index = new FsmInt { Value = 1 }, position = new FsmVector2(), deltaPosition = new FsmVector2(), tapCount = new FsmInt() };
		a.OnEnter();
		Assert.True(a.IsFinished);
		Assert.True(a.position.Value == new Vector2(3, 4) && a.deltaPosition.Value == Vector2.one && a.tapCount.Value == 2);
		// deltaTime was never given an FsmFloat, so OnEnter leaves it null. Once one is assigned,
		// a second OnEnter fills it with the touch's 0.5.
		Assert.Null(a.deltaTime);
		a.deltaTime = new FsmFloat();
		a.OnEnter();
		Assert.Equal(.5f, a.deltaTime.Value);
	}

	[Fact]
	public void GetSecondaryTouchEnabledStores() {
		AndroidInput.secondaryTouchEnabled = true;
		var a = new GetSecondaryTouchEnabled { store = new FsmBool() };
		a.OnEnter();
		Assert.True(a.IsFinished && a.store.Value);
	}

	[Fact]
	public void GetSecondaryTouchHeightStores() {
		AndroidInput.secondaryTouchHeight = 480;
		var a = new GetSecondaryTouchHeight { store = new FsmInt() };
		a.OnEnter();
		Assert.True(a.IsFinished && a.store.Value == 480);
	}

	[Fact]
	public void GetSecondaryTouchWidthStores() {
		AndroidInput.secondaryTouchWidth = 640;
		var a = new GetSecondaryTouchWidth { store = new FsmInt() };
		a.OnEnter();
		Assert.True(a.IsFinished && a.store.Value == 640);
	}

	[Fact]
	public void GetTouchCountSecondaryStores() {
		// Two default touches make the count 2, whatever their contents.
		AndroidInput.SetSecondaryTouches(new Touch(), new Touch());
		var a = new GetTouchCountSecondary { store = new FsmInt() };
		a.OnEnter();
		Assert.True(a.IsFinished && a.store.Value == 2);
	}
}
