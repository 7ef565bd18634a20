/*
 * userlogin fills ID, name, level and life in turn and stops at the first missing key, so Bob's
 * life of 5 is not taken.
 */
using UnityEngine;
using Xunit;

public class MenuLoginTests {
	[Fact]
	public void UserloginFillsTheFieldsUpToAMissingKey() {
		Play.Begin();
		Play.menu.userlogin("{\"ID\":7,\"name\":\"Ann\",\"level\":3,\"life\":2}");
		Assert.Equal((7, "Ann", 3, 2), (Menu.userID, Menu.username, Menu.userlevel, Menu.userlife));
		Play.menu.userlogin("{\"ID\":8,\"name\":\"Bob\",\"life\":5}");
		Assert.Equal((8, "Bob", 3, 2), (Menu.userID, Menu.username, Menu.userlevel, Menu.userlife));
	}
}
