/*
 * Checks that ClampAngle wraps 370 and -370 by one turn to ±10, then clamps 100 to 80 and -30 to
 * -20.
 */
using Xunit;

public class MouseOrbitTests {

	[Fact]
	public void ClampAngleWrapsPastAFullTurnThenClamps () {
		Assert.Equal(10, MouseOrbit.ClampAngle(370, -20, 80));
		Assert.Equal(-10, MouseOrbit.ClampAngle(-370, -20, 80));
		Assert.Equal(80, MouseOrbit.ClampAngle(100, -20, 80));
		Assert.Equal(-20, MouseOrbit.ClampAngle(-30, -20, 80));
	}
}
