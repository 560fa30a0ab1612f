/*
 * Unit tests for a small XML tag reader and for two actions of the action framework. Read advances
 * one tag at a time and exposes tagName, isOpeningTag and content. Read(name) returns false when
 * it reaches that tag's close. The action tests put each action on a new GameObject, hook
 * internalAnimationCallBack, run the action and step frames, then check meState.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class XmlAndActionTests
{
	[Fact]
	public void XmlReaderWalksTagsAndStopsAtTheMatchingClose()
	{
		// The id attribute is not part of tagName, and content is trimmed, so " first one " reads
		// as "first one".
		TinyXmlReader reader = new TinyXmlReader("<list><item id='1'> first one </item><item>second</item></list><after>x</after>");
		Assert.True(reader.Read());
		Assert.Equal("list", reader.tagName);
		Assert.True(reader.isOpeningTag);
		List<string> items = new List<string>();
		// Returns false on the matching </list>, which leaves the reader on that closing tag.
		while (reader.Read("list"))
		{
			if (reader.isOpeningTag && reader.tagName == "item") items.Add(reader.content);
		}
		Assert.Equal(new[] { "first one", "second" }, items);
		Assert.Equal("list", reader.tagName);
		Assert.False(reader.isOpeningTag);
		Assert.True(reader.Read());
		Assert.Equal("after", reader.tagName);
		Assert.Equal("x", reader.content);
		Assert.True(reader.Read());
		Assert.False(reader.isOpeningTag);
		// Past the end, Read keeps returning false.
		Assert.False(reader.Read());
		Assert.False(reader.Read());
	}

	[Fact]
	public void XmlReaderStopsOnUnfinishedInput()
	{
		// An opening tag with nothing after it, and a tag that never closes.
		Assert.False(new TinyXmlReader("<a>text").Read());
		// "<a>1</a>" gives an opening read and a closing read; the unclosed "<b" then gives false
		// on every call.
		TinyXmlReader reader = new TinyXmlReader("<a>1</a><b");
		Assert.True(reader.Read());
		Assert.True(reader.Read());
		Assert.False(reader.Read());
		Assert.False(reader.Read());
	}

	[Fact]
	public void CallFuncRunsItsCallbackThenTheChain()
	{
		Engine.Reset();
		CCallFunc call = new GameObject("Call").AddComponent<CCallFunc>();
		// Before runAction the state is not ActionRun.
		Assert.NotEqual(ActionState.ActionRun, call.meState);
		List<string> order = new List<string>();
		call.actionWithCallBack(() => order.Add("callback"));
		call.internalAnimationCallBack = pAction => order.Add(pAction == call ? "chain" : "other");
		call.runAction();
		// The user callback runs first, then the chain callback, which receives the action itself.
		Assert.Equal(new[] { "callback", "chain" }, order);
		Assert.Equal(ActionState.ActionComplete, call.meState);

		CCallFunc bare = new GameObject("Bare").AddComponent<CCallFunc>();
		// With no callback set, running still completes.
		bare.runAction();
		Assert.Equal(ActionState.ActionComplete, bare.meState);
	}

	[Fact]
	public void ChangeColorFadesHoldsWhilePausedAndCompletesOnce()
	{
		Engine.Reset();
		Sprite sprite = new GameObject("Sprite").AddComponent<Sprite>();
		sprite.color = new Color(0, 0, 1, 1);
		CChangeColor fade = new GameObject("Fade").AddComponent<CChangeColor>();
		int completed = 0;
		fade.internalAnimationCallBack = pAction => completed++;
		fade.actionWith(sprite, new Color(1, 1, 0, 0), 0.2f);
		fade.runAction();

		// 0.2 s takes 50 × 0.2 = 10 frames.
		for (int i = 0; i < 5; i++) Engine.Step();
		// Halfway through the fade, red has gone from 0 to 0.5 and blue from 1 to 0.5.
		Assert.Equal(0.5f, sprite.color.r, 3);
		Assert.Equal(0.5f, sprite.color.b, 3);

		fade.pauseAction();
		// Paused frames do not advance the fade.
		for (int i = 0; i < 5; i++) Engine.Step();
		Assert.Equal(ActionState.ActionPause, fade.meState);
		Assert.Equal(0.5f, sprite.color.r, 3);

		fade.resumeAction();
		for (int i = 0; i < 4; i++) Engine.Step();
		Assert.Equal(0, completed);
		// The fifth frame after the resume is the tenth running frame, so it ends the fade. The
		// color lands exactly on the target, and the completion callback runs once.
		Engine.Step();
		Assert.Equal(1, completed);
		Assert.Equal(ActionState.ActionComplete, fade.meState);
		Assert.Equal(new Color(1, 1, 0, 0), sprite.color);

		// A finished fade is not restarted by a resume.
		fade.resumeAction();
		for (int i = 0; i < 5; i++) Engine.Step();
		Assert.Equal(1, completed);
		Assert.Empty(Engine.Errors);
	}
}
