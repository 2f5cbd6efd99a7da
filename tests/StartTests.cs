/*
 * With no one logged in, the app opens on the start screen, and its login button leads to the
 * password field.
 */
using Xunit;

namespace lvtorvovio.tests
{
	[Collection("phone")]
	public class StartTests
	{
		[Fact]
		public void NoOneLoggedInTheLauncherShowsTheStartScreenWhichLeadsToLogIn()
		{
			var device = TestPhone.Start();
			Assert.StartsWith("FirstActivity", device.Execute("screen"));
			Assert.Contains("loginPassword TextInputLayout", device.Execute("tap firstLoginButton"));
		}
	}
}
