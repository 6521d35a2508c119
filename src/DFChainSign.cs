/*
 * Swaps the frames of two sprites, a main one and a highlight, by a numeric level and plays tweens
 * when the level changes. InitializeSprites fetches both sprites, and the other methods use them
 * without null checks, so it has to run first. ApplySpriteCollection, ResetState and HideChain
 * each overwrite currentLevel, the field the level method uses to skip repeated calls.
 */
using UnityEngine;
using Core;
using CompilerGenerated;

[System.Serializable]
public class DFChainSign : JObject
{
  JSprite sprite;
  JSprite highlightSprite;
  int currentLevel = AssemblyLoader.ccv(29473);
  #region JObject
  public override void InitializeSprites()
  {
    sprite = (JSprite)__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(16837));
    highlightSprite = (JSprite)__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(8209));
    sprite.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(29353) != 0);
    highlightSprite.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(29357) != 0);
  }
  public virtual void ApplySpriteCollection()
  {
    var acs = AnimationLibrary.GetInstance().__n9d1e0e2d9459d06523ad13e2();
    sprite.TrySetSprite(acs, ScriptLoader.cda(16848));
    var found = highlightSprite.TrySetSprite(acs, ScriptLoader.cda(16871));
    sprite.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(29361) != 0);
    highlightSprite.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(29365) != 0);
    currentLevel = AssemblyLoader.ccv(29369);
  }
  public virtual void __n9db374756abdee7a36154901(int level)
  {
    // Leaving early keeps the tweens from restarting when the same level arrives again.
    if (currentLevel == level) { return; }
    currentLevel = level;
    // Below the lower bound HideChain runs, and it overwrites the currentLevel stored just above.
    if (level < AssemblyLoader.ccv(29373)) { HideChain(); return; }
    // Only the local copy is clamped, and currentLevel keeps the raw value, so two different
    // levels above the bound both replay the animation.
    if (level > AssemblyLoader.ccv(29377)) { level = AssemblyLoader.ccv(29381); }
    // The frame name is a base string with the clamped level appended, so level 3 gives the base
    // name followed by "3".
    sprite.TrySetSprite(
      ScriptLoader.cda(16908) + level);
    var found = highlightSprite.TrySetSprite(
      ScriptLoader.cda(16929) + level);
    sprite.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(29385), AssemblyLoader.ccv(29389), AssemblyLoader.ccv(29393), AssemblyLoader.ccv(29397)));
    highlightSprite.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(29401), AssemblyLoader.ccv(29405), AssemblyLoader.ccv(29409), AssemblyLoader.ccv(29413)));
    sprite.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(29417) != 0);
    highlightSprite.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(29421) != 0);
    __n7f5465b4bea12e7c94f8ff2e();
      __na5d1bfc41f7c667e3904d7c6(AssemblyLoader.ccv(29425));
      // The callback starts a second ScaleTween whose first argument grows with the clamped level
      // the lambda captured.
      __ncde0a477c1bd5d1169068fae(
        new ScaleTween(AssemblyLoader.ccv(29429), AssemblyLoader.uiy(29433)), AssemblyLoader.ccv(29437),
        AssemblyLoader.ccv(29441) != 0,
        new VoidCallback(() => __ncde0a477c1bd5d1169068fae(
          new ScaleTween(
            AssemblyLoader.ccv(29477) + level, AssemblyLoader.ccv(29481)))));
  }
  public override void ResetState()
  {
    __n7f5465b4bea12e7c94f8ff2e();
    __ncde0a477c1bd5d1169068fae(
      new FadeTween(
        __nc3cc23dd4a7202e19f344b6a(),
        AssemblyLoader.ccv(29445), AssemblyLoader.uiy(29449)));
    currentLevel = AssemblyLoader.ccv(29453);
  }
  public virtual void HideChain()
  {
    sprite.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(29457) != 0);
    highlightSprite.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(29461) != 0);
    __nee9040f65c341855e070ff43(AssemblyLoader.ccv(29465) != 0);
    // This reset lets the next level call compare against a fresh value.
    currentLevel = AssemblyLoader.ccv(29469);
    __n7f5465b4bea12e7c94f8ff2e();
  }
  #endregion
}
