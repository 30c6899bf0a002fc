/*
 * Each test sets a tool's fields by hand, drags it through Host mouse input and checks its
 * position, sorting order, alpha, sound, particles and the messages a Receiver takes.
 */
using UnityEngine;
using Xunit;

/// <summary>Drag, DragAlphaDEC and DragAlphaDECMultiHalf as the levels use them.</summary>
public class ToolTests : HostTest
{
	[Theory]
	[InlineData("plant2", "plant22", null)]
	[InlineData("plant3", "plant33", null)]
	[InlineData("barrier22", "barrier2", "barrierInd2")]
	[InlineData("barrier33", "barrier3", "barrierInd3")]
	[InlineData("vlc1", "vlc11", "vlcInd1")]
	[InlineData("vlc2", "vlc22", "vlcInd2")]
	[InlineData("vlc3", "vlc33", "vlcInd3")]
	public void DragKeepsTheGrabOffsetShowsItsDropHintAndSnapsBack(string piece, string hint, string indicator)
	{
		GameObject go = O(piece, 0f, 0f);
		go.AddComponent<Drag>();
		Lay(hint + " " + indicator);
		// Grabbing at (0.2, 0.1) and moving to (2.2, 1.1) must put the piece at (2, 1), keeping
		// the grab offset; the piece name picks the hint and indicator it touches.
		Host.MouseDown(Screen(0.2f, 0.1f));
		Host.Frame();
		Host.MouseMove(Screen(2.2f, 1.1f));
		Host.Frame();
		Assert.Equal(2f, go.transform.position.x, 3);
		Assert.Equal(1f, go.transform.position.y, 3);
		Assert.Equal(20, go.renderer.sortingOrder);
		Assert.True(GameManager.Instance.touchDown);
		Assert.Equal(0.5f, F(hint).GetComponent<tk2dSprite>().color.a);
		if (indicator != null) Assert.Equal(0f, F(indicator).GetComponent<tk2dSprite>().color.a);
		// Released away from any target, the piece snaps back to the origin, drops to order 10 and
		// hides its hint.
		Host.MouseUp();
		Host.Frame();
		Assert.Equal(0f, go.transform.position.x);
		Assert.Equal(10, go.renderer.sortingOrder);
		Assert.False(GameManager.Instance.touchDown);
		Assert.Equal(0f, F(hint).GetComponent<tk2dSprite>().color.a);
	}

	[Fact]
	public void DragAlphaDECFadesOnlyInsideItsBoxThenStopsItsSoundPlaysItsStarsAndSendsOnce()
	{
		Lay("tool 0 0 spot 2 2 stars");
		Receiver receiver = O("receiver").AddComponent<Receiver>();
		DragAlphaDEC rub = F("tool").AddComponent<DragAlphaDEC>();
		rub.minX = 1f; rub.minY = 1f; rub.maxX = 3f; rub.maxY = 3f;
		rub.spr = F("spot").GetComponent<tk2dSprite>();
		rub.sound = F("tool").audio;
		rub.stars = F("stars").particleSystem;
		rub.targetObject = receiver.gameObject;
		rub.actionName = "done";
		// (3.5, 2) is outside the 1 to 3 box, so 50 frames there leave the spot untouched.
		Drag(F("tool"), 3.5f, 2f, 50);
		Assert.Equal(1f, rub.spr.color.a);
		// 100 frames inside halve the alpha while the sound plays, and on release the tool returns
		// to x 0.
		Drag(F("tool"), 2f, 2f, 100);
		Assert.InRange(rub.spr.color.a, 0.49f, 0.51f);
		Assert.True(rub.sound.isPlaying);
		Assert.Equal(0f, F("tool").transform.position.x);
		// 150 more frames finish the fade, which stops the sound, plays the stars and sends the
		// action once.
		Drag(F("tool"), 2f, 2f, 150);
		Assert.InRange(rub.spr.color.a, -0.01f, 0.01f);
		Assert.False(rub.sound.isPlaying);
		Assert.True(rub.stars.isPlaying);
		Assert.Single(receiver.got);
	}

	[Fact]
	public void DragAlphaDECMultiHalfFadesTheSpotUnderItAndSendsEachSpotOnce()
	{
		Lay("tool 0 -2 spot1 2 0 spot2 4 0");
		Receiver receiver = O("receiver").AddComponent<Receiver>();
		DragAlphaDECMultiHalf rub = F("tool").AddComponent<DragAlphaDECMultiHalf>();
		rub.spr = new[] { F("spot1").GetComponent<tk2dSprite>(), F("spot2").GetComponent<tk2dSprite>() };
		rub.targetObject = receiver.gameObject;
		rub.actionName = "done";
		// 0.6 off spot1's centre does not count, but 0.2 off fades spot1 alone, halving it in 100
		// frames.
		Drag(F("tool"), 2.6f, 0f, 50);
		Assert.Equal(1f, rub.spr[0].color.a);
		Drag(F("tool"), 2.2f, 0f, 100);
		Assert.InRange(rub.spr[0].color.a, 0.49f, 0.51f);
		Assert.Equal(1f, rub.spr[1].color.a);
		Assert.Equal(-2f, F("tool").transform.position.y);
		Assert.Equal(10, F("tool").renderer.sortingOrder);
		// Finishing spot1, then spot2, must deliver each sprite once, in that order.
		Drag(F("tool"), 2.2f, 0f, 200);
		Drag(F("tool"), 4f, 0f, 250);
		Assert.Equal(new[] { rub.spr[0], rub.spr[1] }, receiver.got);
	}
}
