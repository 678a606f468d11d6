/*
 * Checks that a rotating object turns about its local z at its set rate, 90 degrees per second,
 * and only while enabled.
 */
using UnityEngine;
using Xunit;

public class FrameLoopTests : EngineTest
{
	[Fact]
	public void RotationObjectTurnsAboutLocalZAtItsVelocity() {
		RotationObject fan = Add<RotationObject>("CeilingFan");
		fan.velocity = 90f;
		Wait(1f);
		Assert.Equal(90f, fan.transform.localEulerAngles.z, 1);
		fan.enabled = false;
		Wait(1f);
		Assert.Equal(90f, fan.transform.localEulerAngles.z, 1);
	}
}
