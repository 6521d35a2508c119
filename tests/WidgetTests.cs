/*
 * The tests put J framework widgets on bare GameObjects, drive them with EngineLoop frames or
 * direct calls, and assert on the tk2d or Unity components underneath. Recorder implements
 * ICallable and keeps each call's arguments, so callbacks from the timer, the keyboard catcher and
 * the object pool can be checked afterwards. Add, Place, Collection, FontHolder and DynamicText
 * build the parts that the tests share. The image test runs a local HttpListener on a spare
 * loopback port so that it can count downloads and revalidations.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Boo.Lang;
using Core;
using UnityEngine;
using Xunit;

/// <summary>
/// The J framework's widgets on objects built as a scene would hold them.
/// </summary>
public class WidgetTests
{
	/// <summary>
	/// Keeps the argument array of each call in call order and always returns null.
	/// </summary>
	private sealed class Recorder : ICallable
	{
		public readonly List<object[]> calls = new List<object[]>();
		public object Call(object[] args) { calls.Add(args); return null; }
	}

	/// <summary>
	/// The components in first are on the object before T is added, so T's Awake can find them.
	/// </summary>
	private static T Add<T>(string name, Transform parent, params Type[] first) where T : Component
	{
		GameObject go = new GameObject(name, first);
		if (parent != null)
			go.transform.SetParent(parent);
		return go.AddComponent<T>();
	}

	/// <summary>
	/// A zero anchor makes the margin read as x, y, width and height; for example, Place(sliced, 0,
	/// 0, 120, 30) gives the sliced sprite dimensions of 120 by 30.
	/// </summary>
	private static void Place(JObject o, float x, float y, float w, float h)
	{
		o.SetAnchor(Vector4.zero);
		o.SetMargin(new Vector4(x, y, w, h));
	}

	private static tk2dSpriteCollectionData Collection(params string[] names)
	{
		tk2dSpriteCollectionData c = new GameObject("Collection").AddComponent<tk2dSpriteCollectionData>();
		// Every definition is 30 by 40, so a scale of (2, 1) gives a size of 60 by 40 in the
		// sprite tests below.
		c.spriteDefinitions = Array.ConvertAll(names, n => tk2dSpriteDefinition.Create(n, new Vector2(30f, 40f)));
		return c;
	}

	/// <summary>
	/// The scene's font holder, with plain and bold fonts for English and Korean.
	/// </summary>
	private static Fonts FontHolder()
	{
		Fonts f = new GameObject("Fonts").AddComponent<Fonts>();
		f.enUS_M_ = new Font("en plain");
		f.koKR_M_ = new Font("ko plain");
		f.koKR_B_ = new Font("ko bold");
		return f;
	}

	private static JDynamicText DynamicText(string name)
	{
		GameObject go = new GameObject(name, typeof(TextMesh));
		go.GetComponent<TextMesh>().fontSize = 20;
		return go.AddComponent<JDynamicText>();
	}

	[Fact]
	public void SpriteIsSetByNameAndAMissingNameLeavesItUnchanged()
	{
		EngineLoop.Reset();
		JSprite sprite = Add<JSprite>("Sprite", null);
		sprite.GetComponent<tk2dSprite>().SetSprite(Collection("a", "b"), 0);

		Assert.True(sprite.TrySetSprite("b"));
		// A name that is not in the collection returns false and leaves "b" in place.
		Assert.False(sprite.TrySetSprite("missing"));
		Assert.Equal("b", sprite.GetCurrentSprite().name);
		sprite.SetScale(new Vector3(2f, 1f, 1f));
		Assert.Equal(new Vector2(60f, 40f), sprite.GetSize());
	}

	[Fact]
	public void SlicedSpriteTakesItsRectAndWrappingSpriteScrollsItsRange()
	{
		EngineLoop.Reset();
		JSlicedSprite sliced = Add<JSlicedSprite>("Sliced", null);
		Place(sliced, 0f, 0f, 120f, 30f);
		JWrappingSprite wrapping = Add<JWrappingSprite>("Wrapping", null);
		EngineLoop.RunFrame();
		wrapping.SetSpriteFromCollection(Collection("sky"), "sky");
		wrapping.SetScale(new Vector3(2f, 1f, 1f));

		// Half a second in, uvMin has moved to 0.25, which is half of the 0.5 that was given.
		wrapping.StartAnimation(new Vector2(0.5f, 0f), 1f);
		wrapping.UpdateAnimation(0.5f);

		Assert.Equal(new Vector2(120f, 30f), sliced.GetComponent<tk2dSlicedSprite>().dimensions);
		Assert.Equal(new Vector2(60f, 40f), wrapping.GetMaxExtents());
		Assert.Equal(new Vector2(0.25f, 0f), wrapping.GetComponent<tk2dWrappingQuad>().uvMin);
	}

	[Fact]
	public void AnimatedSpritePlaysAClipOnceAndReportsTheEnd()
	{
		EngineLoop.Reset();
		tk2dSpriteCollectionData frames = Collection("run001", "run002", "run003");
		tk2dSpriteAnimation library = new GameObject("Library").AddComponent<tk2dSpriteAnimation>();
		// The clip is three frames at 30 fps and plays once, so it reports its end once.
		tk2dSpriteAnimationClip clip = new tk2dSpriteAnimationClip { name = "run", fps = 30f, wrapMode = tk2dSpriteAnimationClip.WrapMode.Once };
		clip.frames = Array.ConvertAll(new[] { 0, 1, 2 }, i => new tk2dSpriteAnimationFrame { spriteCollection = frames, spriteId = i });
		library.clips = new[] { clip };
		JAnimatedSprite sprite = Add<JAnimatedSprite>("Hero", null);
		EngineLoop.RunFrame();
		List<string> completed = new List<string>();
		sprite.SetCompletedHandler((animator, c) => completed.Add(c.name));

		sprite.PlayClip("run", library, false);
		// The library has no clip named "jump"; the asserts show that "run" still plays to its
		// end.
		sprite.PlayClip("jump");
		EngineLoop.RunFrames(8);

		Assert.Equal(new[] { "run" }, completed);
		Assert.Equal(2, sprite.GetCurrentFrame());
		Assert.Equal(3, sprite.GetSpriteFrameIndex());
	}

	[Fact]
	public void DynamicTextWrapsAtTheLastSpaceThatFits()
	{
		EngineLoop.Reset();
		FontHolder();
		JDynamicText text = DynamicText("Text");
		text.word_wrap_ = true;
		// The text is wrapped to a width of 100: "aaaa bbbb" fits on the first line, so the break
		// falls at the second space.
		Place(text, 0f, 0f, 100f, 40f);

		text.SetText("aaaa bbbb cccc");
		Assert.Equal("aaaa bbbb\ncccc", text.GetText());

		text.CheckChanges();
		text.SetWordWrap(false);
		Assert.Equal("aaaa bbbb cccc", text.GetText());
	}

	/// <summary>
	/// A text built with its eight outline copies, as a scene holds it, woken with a border width
	/// of 2.
	/// </summary>
	[Fact]
	public void DynamicTextOutlineCopiesFollowTheBorderWidth()
	{
		EngineLoop.Reset();
		FontHolder();
		GameObject go = new GameObject("Text", typeof(TextMesh));
		// The object stays inactive until the fields are set, so Awake runs only at
		// SetActive(true), with a border width of 2.
		go.SetActive(false);
		for (int i = 0; i < 8; i++)
			new GameObject("Text_border_text_" + i, typeof(TextMesh)).transform.SetParent(go.transform);
		JDynamicText text = go.AddComponent<JDynamicText>();
		text.really_use_decorations_ = true;
		text.border_width_ = 2;
		go.SetActive(true);

		text.border_width_ = 3;
		// UpdateOffsets places the copies again from the new width of 3.
		text.UpdateOffsets();

		// The copies are taken from the last child down, so the last one has the first offset.
		Assert.Equal(new Vector3(3f, 3f, 0f), go.transform.Find("Text_border_text_7").localPosition);
	}

	[Fact]
	public void TextKeepsTheStringItWrapsSoUnwrappingRestoresIt()
	{
		EngineLoop.Reset();
		JText text = Add<JText>("Label", null);
		Place(text, 0f, 0f, 50f, 40f);
		EngineLoop.RunFrame();
		text.SetWordWrap(true);

		text.SetText("aaaa bbbb");
		text.RefreshIfChanged();
		// The text keeps the string it was given, so turning wrap off puts "aaaa bbbb" back into
		// the tk2dTextMesh.
		text.SetWordWrap(false);

		Assert.Equal("aaaa bbbb", text.GetComponent<tk2dTextMesh>().text);
	}

	[Fact]
	public void FontsFollowTheLanguageAndTheBoldSetting()
	{
		EngineLoop.Reset();
		Fonts fonts = FontHolder();
		JDynamicText text = DynamicText("Text");
		try
		{
			// The Localizer instance is shared, so the language is reset to "en" in finally.
			Localizer.instance().current_local = "ko";
			// SetFont(null) chooses a font from the current language and from bold_font_.
			text.SetFont(null);
			Assert.Same(fonts.koKR_M_, text.GetComponent<TextMesh>().font);
			text.bold_font_ = true;
			text.SetFont(null);
			Assert.Same(fonts.koKR_B_, text.GetComponent<TextMesh>().font);
		}
		finally
		{
			Localizer.instance().current_local = "en";
		}
	}

	[Fact]
	public void TimerShowsTimeLeftAndReportsTheEnd()
	{
		EngineLoop.Reset();
		FontHolder();
		GameObject go = new GameObject("Timer", typeof(TextMesh));
		JTimer timer = go.AddComponent<JTimer>();
		Recorder done = new Recorder();

		// A target 90.5 seconds ahead reads 1:30; the part second is not shown.
		timer.SetTargetTime(DateTime.Now.AddSeconds(90.5));
		Assert.Equal("1:30", timer.GetText());

		// The callback is set only now, so only the past target reports, with the arguments (0,
		// true).
		timer.SetCallback(done);
		timer.SetTargetTime(DateTime.Now.AddSeconds(-5));
		Assert.Equal("0:00", timer.GetText());
		Assert.Equal(new object[] { 0, true }, done.calls[0]);
	}

	[Fact]
	public void ScrollableAreaScrollsItsContentWithinTheOverhang()
	{
		EngineLoop.Reset();
		JUIScrollableArea area = Add<JUIScrollableArea>("Area", null);
		Place(area, 0f, 0f, 100f, 200f);
		JObject panel = Add<JObject>("Panel", area.transform);
		for (int i = 0; i < 3; i++)
			Place(Add<JObject>("Row" + i, panel.transform), 0f, 100f * i, 100f, 100f);
		area.GetComponent<tk2dUIScrollableArea>().contentContainer = panel.gameObject;
		EngineLoop.RunFrame();
		int scrolled = 0;
		area.SetScrollHandler(a => scrolled++);
		// The area is 200 high and holds three rows of 100, which leaves 100 of overhang: a scroll
		// value of 0.5 moves the panel to 50, and 3 is clamped to 1, which moves it to 100.
		area.UpdateLayout();

		area.SetScrollValue(0.5f);
		Assert.Equal(50f, panel.transform.localPosition.y);
		area.SetScrollValue(3f);
		Assert.Equal(1f, area.GetScrollValue());
		Assert.Equal(100f, panel.transform.localPosition.y);
		Assert.Equal(2, scrolled);
	}

	[Fact]
	public void KeyboardCatcherKeepsLettersAndDigitsUpToItsLimit()
	{
		EngineLoop.Reset();
		GUIKeyboardCatcher catcher = new GameObject("Keyboard").AddComponent<GUIKeyboardCatcher>();
		Recorder changes = new Recorder();
		catcher.StartCapture(3, changes);

		// The backspace character is not kept, so the report after this frame is "a1".
		Input.inputString = "a\b1";
		EngineLoop.RunFrame();
		// With a limit of 3, only "b" of "bc" is taken, and the second value of the report turns
		// true.
		Input.inputString = "bc";
		EngineLoop.RunFrame();
		Input.inputString = ScriptLoader.cda(1).Substring(0, 1);
		EngineLoop.RunFrame();

		Assert.Equal(new object[] { "a1", false, false }, changes.calls[1]);
		Assert.Equal(new object[] { "a1b", true, false }, changes.calls[changes.calls.Count - 1]);
		Assert.Equal(4, changes.calls.Count);
	}

	[Fact]
	public void ObjectPoolShowsRowsFromTheScrollOffsetInItsSlots()
	{
		EngineLoop.Reset();
		DFObjectPool pool = Add<DFObjectPool>("Pool", null);
		pool.item_prefix_ = "slot";
		pool.item_size_ = new Vector2(100f, 100f);
		JUIScrollableArea area = Add<JUIScrollableArea>("ScrollArea", pool.transform);
		JObject panel = Add<JObject>("ScrollPanel", area.transform);
		area.GetComponent<tk2dUIScrollableArea>().contentContainer = panel.gameObject;
		Add<JObject>("Item", panel.transform);
		for (int i = 0; i < 6; i++)
			Add<JObject>("slot_" + i, panel.transform);
		Place(pool, 0f, 0f, 300f, 300f);
		EngineLoop.RunFrame();
		Recorder shown = new Recorder();
		Recorder called = new Recorder();
		pool.BindControls();
		// Twenty rows share six slots, and the asserts show that row 6 lands in slot_0 and row 7
		// in slot_1.
		pool.Populate(20, shown);
		pool.SetSuspended(false);
		pool.RefreshLayout();

		pool.SetScrollPosition(0.5f);
		// Only one of the two calls reaches a slot, and it is slot_1; after scrolling halfway, the
		// other row is not in any slot.
		pool.CallOnItem(7, called);
		pool.CallOnItem(3, called);

		Assert.Equal(new object[] { 6, panel.FindChild("slot_0") }, shown.calls[6]);
		Assert.Single(called.calls);
		Assert.Same(panel.FindChild("slot_1"), called.calls[0][0]);
	}

	[Fact]
	public void OnlineImageIsCachedAfterOneDownload()
	{
		EngineLoop.Reset();
		// Binding to port 0 gets a free port from the system; the probe is stopped so that the
		// HttpListener can bind the same port.
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		HttpListener server = new HttpListener();
		server.Prefixes.Add("http://127.0.0.1:" + port + "/");
		server.Start();
		int downloads = 0, requests = 0;
		byte[] png = { 0x89, 0x50, 0x4E, 0x47, 13, 10, 26, 10, 0, 0, 0, 13, 0x49, 0x48, 0x44, 0x52, 0, 0, 0, 3, 0, 0, 0, 2 };
		Thread serving = new Thread(() =>
		{
			try
			{
				// The loop ends when server.Stop makes GetContext throw, and the catch swallows
				// that exception.
				while (true)
				{
					HttpListenerContext c = server.GetContext();
					Interlocked.Increment(ref requests);
					// Requests that revalidate get a 304 with no body; every other request counts
					// as a download and gets the bytes.
					if (c.Request.Headers["If-Modified-Since"] != null)
						c.Response.StatusCode = 304;
					else
					{
						Interlocked.Increment(ref downloads);
						c.Response.OutputStream.Write(png, 0, png.Length);
					}
					c.Response.Close();
				}
			}
			catch (Exception) { }
		});
		serving.Start();
		string url = "http://127.0.0.1:" + port + "/banner.png";
		OnlineImageManager images = new GameObject("Images").AddComponent<OnlineImageManager>();
		try
		{
			for (int round = 1; round <= 2; round++)
			{
				// Only the cache in memory is cleared, so the second round revalidates, and the
				// downloads count stays at 1.
				images.ClearCache();
				images.LoadImages(new List<string> { url }, null);
				// The loop waits until this round's request has arrived and the sprite exists, for
				// at most 10000 frames.
				for (int i = 0; i < 10000 && (requests < round || images.GetSprite(url) == null); i++)
				{
					EngineLoop.RunFrame();
					Thread.Sleep(2);
				}
				Assert.Equal(3, images.GetSprite(url).texture.width);
			}
		}
		finally
		{
			server.Stop();
		}
		Assert.Equal(1, downloads);
		Assert.True(File.Exists(CacheCleaner.GetCachePath(url, false)));
	}
}
