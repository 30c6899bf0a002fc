/*
 * Each test builds its objects with O, plays frames and mouse input through Host, then checks the
 * transform, the sprite or a Receiver; the base class fails it on any logged script error.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>The touch button and the effects that have logic of their own.</summary>
public class EffectTests : HostTest
{
	[Fact]
	public void DialogbtnRaisesItsEventsOnlyForPressAndReleaseInsideItsSprite()
	{
		Dialogbtn button = O("button", 1f, 1f).AddComponent<Dialogbtn>();
		button.nameOfParent = 5;
		int downs = 0;
		int raised = 0;
		button.TouchDown_Click_Event += () => downs++;
		button.TouchDown_Click_Event_with_int_params += i => raised = i;
		Host.Frame();
		// The sprite spans 0.5 to 1.5 on each axis around (1, 1), so a tap at (1.6, 1) misses it
		// and neither event fires.
		Tap(Screen(1.6f, 1f));
		Assert.Equal(0, downs + raised);
		// A press inside raises the plain event at once, but moving out to (1, 1.6) before release
		// must not raise the int event.
		Host.MouseDown(Screen(1.4f, 0.6f));
		Host.Frame();
		Assert.Equal(1, downs);
		Host.MouseMove(Screen(1f, 1.6f));
		Host.MouseUp();
		Host.Frame();
		Assert.Equal(0, raised);
		// A full tap inside raises both, and the int event carries nameOfParent, 5.
		Tap(Screen(0.6f, 1.4f));
		Assert.Equal(2, downs);
		Assert.Equal(5, raised);
	}

	[Fact]
	public void DhakanEffectTurnsThenSendsItsActionOnlyWithATargetAndAName()
	{
		Receiver receiver = O("receiver").AddComponent<Receiver>();
		DhakanEffect lid = O("lid").AddComponent<DhakanEffect>();
		lid.angle = 30f;
		lid.time = 1f;
		lid.targetObject = receiver.gameObject;
		lid.postActionName = "done";
		DhakanEffect nameless = O("nameless").AddComponent<DhakanEffect>();
		nameless.targetObject = receiver.gameObject;
		nameless.postActionName = "";
		O("targetless").AddComponent<DhakanEffect>().postActionName = "done";
		// The other two lids lack a name or a target. At 0.9 s the one-second turn is unfinished;
		// by 1.1 s the lid stands at 30 degrees and only its message has arrived.
		Host.Run(0.9f);
		Assert.Empty(receiver.got);
		Host.Run(0.2f);
		Assert.Equal(30f, lid.transform.eulerAngles.z);
		Assert.Single(receiver.got);
	}

	[Fact]
	public void CloudEffectGoesBackToItsStartAndCrossesAgain()
	{
		CloudEffect cloud = O("cloud", -1.446528f, -1.844444f).AddComponent<CloudEffect>();
		for (int pass = 0; pass < 2; pass++)
		{
			Host.Run(1.25f);
			Assert.InRange(cloud.transform.position.x, 0.9f, 1.2f);
			Host.Run(1.3f);
			Assert.InRange(cloud.transform.position.x, -1.45f, -1.2f);
		}
	}

	[Fact]
	public void BlinkEffectHidesAndShowsItsSpriteUnderASecondApartWhileItLives()
	{
		GameObject star = O("star");
		star.AddComponent<BlinkEffect>();
		float longest = 0f, since = 0f, alpha = 1f;
		int toggles = 0;
		for (int i = 0; i < 500; i++)
		{
			Host.Frame();
			float now = star.GetComponent<tk2dSprite>().color.a;
			since += Host.deltaTime;
			if (now != alpha)
			{
				toggles++;
				longest = Math.Max(longest, since);
				since = 0f;
				alpha = now;
			}
		}
		Assert.InRange(toggles, 10, 500);
		Assert.InRange(longest, 0f, 1.05f);
		// Running on after the destroy lets Dispose catch any error the blink raises once its
		// object is gone.
		UnityEngine.Object.Destroy(star);
		Host.Run(2f);
	}
}
