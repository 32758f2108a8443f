using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scene that the host builds, fresh for each test; what the game prints is kept in mOut, and
// stderr (where the engine logs a script's exception) must stay empty.
[Collection("Scene")]
public abstract class SceneTest : IDisposable
{
	private TextWriter mOldOut = Console.Out;
	private TextWriter mOldErr = Console.Error;
	protected StringWriter mOut = new StringWriter();
	protected StringWriter mErr = new StringWriter();
	protected UIMsgReceive mUI;

	protected SceneTest()
	{
		EngineLoop.Clear();
		DisplayMap.mTarget = null;
		DisplayMap.mIsAutoLogin = false;
		Console.SetOut(mOut);
		Console.SetError(mErr);
		Host.BuildScene();
		mUI = Global.mUIReceive.GetComponent<UIMsgReceive>();
	}

	// frames until it holds, within 10 s
	protected static void Until(Func<bool> done)
	{
		DateTime end = DateTime.Now.AddSeconds(10);
		while(!done())
		{
			Assert.True(DateTime.Now < end, "timed out");
			EngineLoop.Run(0.1f);
		}
	}

	public virtual void Dispose()
	{
		Console.SetOut(mOldOut);
		Console.SetError(mOldErr);
		Assert.Equal("", mErr.ToString());
	}
}
