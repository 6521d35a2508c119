/*
 * Drives one reward tile built from a card sprite, an icon sprite and optional amount-label,
 * amount-text and bubble children. BindChildren looks the children up and has to run before any
 * method that touches them. After that, one of the Show methods, ShowTypedCard, ShowCounted or
 * Populate chooses sprites, visibility and depth, and most of them call SetSizeScale so that sizes
 * follow size_scale_. Populate reads a reward dictionary, lets the first recognised key choose the
 * card and the amount, and can add an event-specific icon. SetClickable wires OnPress and
 * OnRelease, which darken the tile by dimAmount and then put back the colours captured on press.
 */
using System;
using System.Collections.Generic;
using Core;
using UnityEngine;

/// <summary>
/// cardSprite and iconSprite are used without any presence check. The other three children are
/// optional, and every use of them is guarded by their bool conversion.
/// </summary>
[Serializable]
public class DFRewardItem : JObject {
 /// <summary>
 /// Bound by BindChildren. Every layout method sets its sprite, depth, scale or rect, so each one
 /// overwrites what the previous one left.
 /// </summary>
 private JSprite iconSprite;

 /// <summary>
 /// Bound by BindChildren. Its z depth is set there and again by most display methods, so the value
 /// it ends up with depends on the last method called.
 /// </summary>
 private JSprite cardSprite;

 /// <summary>
 /// Optional child, which may be absent on some tiles. ShowCurrency gives it a code, bounds and fit
 /// settings, and OnPress and OnRelease dim and restore its base colour.
 /// </summary>
 private JDynamicText amountText;

 /// <summary>
 /// Optional child. SetSizeScale sizes it and SetAnimationEnabled shows or hides it; nothing else
 /// in the class touches it.
 /// </summary>
 private JAnimatedSprite bubbleSprite;

 /// <summary>
 /// Optional child that shows a count. Populate, ShowTypedCard, ShowCounted and ShowCurrency set
 /// its text only when it is present.
 /// </summary>
 private JText amountLabel;

 /// <summary>
 /// Multiplier applied to every scale, to several rects and to font sizes. Methods that rebuild the
 /// layout read this field rather than taking a parameter, so change it through SetSizeScale, which
 /// also applies it at once.
 /// </summary>
 public float size_scale_;

 /// <summary>
 /// Set only by SetDim. OnPress subtracts it from each colour channel, and both press handlers do
 /// nothing when it is at or below the looked-up threshold.
 /// </summary>
 private float dimAmount;

 /// <summary>
 /// Label colour captured by OnPress just before it is dimmed, so OnRelease can put it back.
 /// </summary>
 private Color labelColor;

 /// <summary>
 /// Base colour of amountText, captured by OnPress for OnRelease in the same way as labelColor.
 /// </summary>
 private Color amountColor;

 /// <summary>
 /// The initial scale is read as a looked-up integer and widened to float, so its starting value is
 /// always a whole number.
 /// </summary>
 public DFRewardItem() {
  this.size_scale_ = AssemblyLoader.GetInt(196749);
 }

 /// <summary>
 /// Each child is looked up by a name string and cast directly. A child of the wrong type makes the
 /// cast throw, and a missing required child leaves a null field that later calls will dereference.
 /// </summary>
 public override void BindChildren() {
  this.iconSprite = (JSprite)this.FindChild(ScriptLoader.GetString(134068));
  this.cardSprite = (JSprite)this.FindChild(ScriptLoader.GetString(134156));
  // Vector3 is a struct, so the position is copied out, its z is changed and the copy is written
  // back; assigning to localPosition.z in place would not compile. The same three-step pattern is
  // used for every depth change below.
  Vector3 localPosition = this.cardSprite.Cache.localPosition;
  localPosition.z = AssemblyLoader.GetFloat(195409);
  this.cardSprite.Cache.localPosition = localPosition;
  this.amountText = (JDynamicText)this.FindChild(ScriptLoader.GetString(223134));
  this.amountLabel = (JText)this.FindChild(ScriptLoader.GetString(223141));
  this.bubbleSprite = (JAnimatedSprite)this.FindChild(ScriptLoader.GetString(223152));
 }

 /// <summary>
 /// Sets size_scale_ and applies it. The icon and card get a fixed rect plus a base scale times
 /// size_scale_, and the optional children get scaled sizes and rects. Bounds set by SetClickable
 /// are not touched here.
 /// </summary>
 public virtual void SetSizeScale(float size_scale_) {
  this.size_scale_ = size_scale_;
  ((JObject)this.iconSprite).SetRect(new Vector4(AssemblyLoader.GetInt(195413), AssemblyLoader.GetInt(195417), AssemblyLoader.GetInt(195421), AssemblyLoader.GetInt(195425)));
  // Only the scale vector is multiplied; the icon and card rects set by SetRect stay the same at
  // every size_scale_.
  this.iconSprite.SetScale(new Vector3(AssemblyLoader.GetInt(195429), AssemblyLoader.GetInt(195433), AssemblyLoader.GetInt(195437)) * size_scale_);
  ((JObject)this.cardSprite).SetRect(new Vector4(AssemblyLoader.GetInt(195441), AssemblyLoader.GetInt(195445), AssemblyLoader.GetInt(195449), AssemblyLoader.GetInt(195453)));
  this.cardSprite.SetScale(new Vector3(AssemblyLoader.GetInt(195457), AssemblyLoader.GetInt(195461), AssemblyLoader.GetInt(195465)) * size_scale_);
  if (this.amountLabel) {
   // On the next line the label's rect is scaled, and its third component is multiplied by
   // size_scale_ before the whole vector is multiplied again. That component grows with the square
   // of the scale, so at size_scale_ 2 it is four times its base value.
   this.amountLabel.SetScale(new Vector3(AssemblyLoader.GetFloat(195469), AssemblyLoader.GetFloat(195473), AssemblyLoader.GetInt(195477)) * size_scale_);
   ((JObject)this.amountLabel).SetRect(new Vector4(AssemblyLoader.GetInt(195481), AssemblyLoader.GetInt(195485), AssemblyLoader.GetFloat(195489) * size_scale_, AssemblyLoader.GetInt(195493)) * size_scale_);
   // Puts the label at a fixed looked-up depth in front of or behind the sprites; this depth is
   // the same at every scale.
   Vector3 localPosition = this.amountLabel.Cache.localPosition;
   localPosition.z = AssemblyLoader.GetFloat(195497);
   this.amountLabel.Cache.localPosition = localPosition;
  }

  if (this.amountText) {
   // The cast truncates toward zero, so a base size of 15 at a scale of 0.5 gives 7, not 8.
   this.amountText.SetFontSize((int)(AssemblyLoader.GetInt(195501) * size_scale_));
   ((JObject)this.amountText).SetRect(new Vector4(AssemblyLoader.GetInt(195505), AssemblyLoader.GetInt(195509), AssemblyLoader.GetInt(195513), AssemblyLoader.GetInt(195517)) * size_scale_);
   Vector3 localPosition2 = this.amountText.Cache.localPosition;
   localPosition2.z = AssemblyLoader.GetFloat(195521);
   this.amountText.Cache.localPosition = localPosition2;
  }

  // The bubble's scale and its whole rect both follow size_scale_.
  if (this.bubbleSprite) {
   this.bubbleSprite.SetScale(new Vector3(AssemblyLoader.GetInt(195525), AssemblyLoader.GetInt(195529), AssemblyLoader.GetInt(195533)) * size_scale_);
   ((JObject)this.bubbleSprite).SetRect(new Vector4(AssemblyLoader.GetInt(195537), AssemblyLoader.GetInt(195541), AssemblyLoader.GetInt(195545), AssemblyLoader.GetInt(195549)) * size_scale_);
  }
 }

 /// <summary>
 /// Forwards its argument unchanged to SetSizeScale.
 /// </summary>
 public void __nd219416fecc60285212eb11f(float size_scale_) => this.SetSizeScale(size_scale_);

 /// <summary>
 /// Both sprites are first reset to the same default-collection sprite. The card then takes a
 /// state-specific name through the one-argument TrySetSprite, and visibility comes from looked-up
 /// flags. ShowAlternate, ShowLocked and ShowHidden repeat this shape with different names and
 /// flags.
 /// </summary>
 public virtual void ShowDefault() {
  this.cardSprite.TrySetSprite(AnimationLibrary.GetInstance().GetDefaultCollection(), ScriptLoader.GetString(8711));
  this.iconSprite.TrySetSprite(AnimationLibrary.GetInstance().GetDefaultCollection(), ScriptLoader.GetString(8711));
  this.cardSprite.TrySetSprite(ScriptLoader.GetString(225409));
  ((JObject)this.cardSprite).SetVisible(AssemblyLoader.GetInt(195973) != 0);
  ((JObject)this.iconSprite).SetVisible(AssemblyLoader.GetInt(195977) != 0);
  if (this.amountLabel) ((JObject)this.amountLabel).SetVisible(AssemblyLoader.GetInt(195981) != 0);
  // Called last, so the layout is reapplied after the sprites change and the card and icon end
  // with the standard rects and scales.
  this.SetSizeScale(this.size_scale_);
 }

 /// <summary>
 /// Same steps as ShowDefault with a different card sprite name and different visibility lookups.
 /// </summary>
 public virtual void ShowAlternate() {
  this.cardSprite.TrySetSprite(AnimationLibrary.GetInstance().GetDefaultCollection(), ScriptLoader.GetString(8711));
  this.iconSprite.TrySetSprite(AnimationLibrary.GetInstance().GetDefaultCollection(), ScriptLoader.GetString(8711));
  this.cardSprite.TrySetSprite(ScriptLoader.GetString(225434));
  ((JObject)this.cardSprite).SetVisible(AssemblyLoader.GetInt(195985) != 0);
  ((JObject)this.iconSprite).SetVisible(AssemblyLoader.GetInt(195989) != 0);
  if (this.amountLabel) ((JObject)this.amountLabel).SetVisible(AssemblyLoader.GetInt(195993) != 0);
  this.SetSizeScale(this.size_scale_);
 }

 /// <summary>
 /// Looks up the item and picks a card frame from its category string. The icon is taken from the
 /// default collection by a name built from the item's icon id.
 /// </summary>
 private void ShowCategoryItem(int id) {
  ItemData item = GameDataCache.GetInstance().GetItem(id);
  string category = item.GetCategory();
  // The first category that matches wins. An unknown category logs an error that includes the
  // category text and leaves the card showing whatever sprite it had before; the steps after the
  // chain still run.
  if (category == ScriptLoader.GetString(11504)) this.cardSprite.TrySetSprite(ScriptLoader.GetString(225459));
  else if (category == ScriptLoader.GetString(15633)) this.cardSprite.TrySetSprite(ScriptLoader.GetString(225510));
  else if (category == ScriptLoader.GetString(11526)) this.cardSprite.TrySetSprite(ScriptLoader.GetString(225563));
  else if (category == ScriptLoader.GetString(11467)) this.cardSprite.TrySetSprite(ScriptLoader.GetString(225616));
  else if (category == ScriptLoader.GetString(99580)) this.cardSprite.TrySetSprite(ScriptLoader.GetString(225671));
  else if (category == ScriptLoader.GetString(19827)) this.cardSprite.TrySetSprite(ScriptLoader.GetString(225730));
  else if (category == ScriptLoader.GetString(8362)) this.cardSprite.TrySetSprite(ScriptLoader.GetString(225777));
  else Debug.LogError(ScriptLoader.GetString(225828) + category);

  ((JObject)this.cardSprite).SetVisible(AssemblyLoader.GetInt(195997) != 0);
  // Depth is set after the sprite change, so it applies whichever branch was taken, including the
  // error branch.
  Vector3 localPosition = this.cardSprite.Cache.localPosition;
  localPosition.z = AssemblyLoader.GetFloat(196001);
  this.cardSprite.Cache.localPosition = localPosition;
  // The parentheses make the offset add to the icon id as a number before it is joined to the
  // prefix. With a hypothetical id of 4 and offset of 1 the name ends in 5, where without them it
  // would end in 41.
  this.iconSprite.TrySetSprite(AnimationLibrary.GetInstance().GetDefaultCollection(), ScriptLoader.GetString(162992) + (item.GetIconId() + AssemblyLoader.GetInt(196005)));
  ((JObject)this.iconSprite).SetVisible(AssemblyLoader.GetInt(196009) != 0);
  Vector3 localPosition2 = this.iconSprite.Cache.localPosition;
  localPosition2.z = AssemblyLoader.GetFloat(196013);
  this.iconSprite.Cache.localPosition = localPosition2;
  // The icon scale follows size_scale_. In the rect on the next line only the last component is
  // multiplied by size_scale_; the first three stay fixed.
  this.iconSprite.SetScale(new Vector3(AssemblyLoader.GetInt(196017), AssemblyLoader.GetInt(196021), AssemblyLoader.GetInt(196025)) * this.size_scale_);
  ((JObject)this.iconSprite).SetRect(new Vector4(AssemblyLoader.GetInt(196029), AssemblyLoader.GetInt(196033), AssemblyLoader.GetInt(196037), AssemblyLoader.GetInt(196041) * this.size_scale_));
 }

 /// <summary>
 /// Sets visibility flags, runs the standard layout, then hands over to ShowProduceItem. That
 /// method overrides the card's scale and rect, so the order of these steps matters.
 /// </summary>
 public virtual void ShowItem(int id) {
  ((JObject)this.cardSprite).SetVisible(AssemblyLoader.GetInt(196045) != 0);
  ((JObject)this.iconSprite).SetVisible(AssemblyLoader.GetInt(196049) != 0);
  // This has to come before ShowProduceItem; called after it, it would reset the card rect and
  // scale that ShowProduceItem sets.
  this.SetSizeScale(this.size_scale_);
  if (this.amountText) ((JObject)this.amountText).SetVisible(AssemblyLoader.GetInt(196053) != 0);
  if (this.amountLabel) ((JObject)this.amountLabel).SetVisible(AssemblyLoader.GetInt(196057) != 0);
  // Any failure in the lookup is logged inside ShowProduceItem, so ShowItem itself does not throw
  // from that part.
  this.ShowProduceItem(id);
 }

 /// <summary>
 /// Changes only the card sprite's visibility; the icon sprite is not touched.
 /// </summary>
 public virtual void HideIcon() => ((JObject)this.cardSprite).SetVisible(AssemblyLoader.GetInt(196061) != 0);

 /// <summary>
 /// Finds the item record's sprite in the first sprite collection that defines it, falling back to
 /// fixed default sprites. It then frames the icon with a card chosen by the record's rarity and
 /// lays out both sprites.
 /// </summary>
 private void ShowProduceItem(int id) {
  // Any exception in the block is logged and not rethrown, so the tile keeps whatever changes were
  // made before the failing step.
  try {
   ItemRecord2 record = GameDataCache.GetInstance().GetItemRecord(id);
   string spriteName = record.GetSpriteName();
   // Collections are searched in array order, so when two collections define the same sprite name
   // the earlier one is used.
   tk2dSpriteCollectionData[] collections = AnimationLibrary.GetInstance().GetCollections();
   if (collections != null) {
    // The starting value, the loop start, the step and the value set on a match are all looked-up
    // integers. The fallback on the later line depends on found staying unchanged when nothing
    // matches.
    bool found = AssemblyLoader.GetInt(196065) != 0;
    for (int i = AssemblyLoader.GetInt(196069); i < collections.Length; i += AssemblyLoader.GetInt(196077)) {
     // Null entries in the array are skipped rather than dereferenced.
     if (collections[i] != null && collections[i].GetSpriteDefinition(spriteName) != null) {
      this.iconSprite.TrySetSprite(collections[i], spriteName);
      found = AssemblyLoader.GetInt(196073) != 0;
      break;
     }
    }

    // Reached only when the search found no match, in which case a fixed default-collection sprite
    // replaces the item sprite.
    if (!found) this.iconSprite.TrySetSprite(AnimationLibrary.GetInstance().GetDefaultCollection(), ScriptLoader.GetString(162930));
   }
   else {
    // A null collection array gets a different fixed sprite than a search that found no match.
    this.iconSprite.TrySetSprite(AnimationLibrary.GetInstance().GetDefaultCollection(), ScriptLoader.GetString(162847));
   }

   ((JObject)this.iconSprite).SetVisible(AssemblyLoader.GetInt(196081) != 0);
   // The icon depth is set after whichever branch chose its sprite.
   Vector3 localPosition = this.iconSprite.Cache.localPosition;
   localPosition.z = AssemblyLoader.GetFloat(196085);
   this.iconSprite.Cache.localPosition = localPosition;
   // As in ShowCategoryItem, the rarity plus the offset is added as a number before it is joined
   // to the prefix name.
   this.cardSprite.TrySetSprite(AnimationLibrary.GetInstance().GetDefaultCollection(), ScriptLoader.GetString(162992) + (record.GetRarity() + AssemblyLoader.GetInt(196089)));
   // This overrides the card scale and rect that SetSizeScale set in ShowItem; only the last rect
   // component follows size_scale_.
   this.cardSprite.SetScale(new Vector3(AssemblyLoader.GetInt(196093), AssemblyLoader.GetInt(196097), AssemblyLoader.GetInt(196101)) * this.size_scale_);
   ((JObject)this.cardSprite).SetVisible(AssemblyLoader.GetInt(196105) != 0);
   ((JObject)this.cardSprite).SetRect(new Vector4(AssemblyLoader.GetInt(196109), AssemblyLoader.GetInt(196113), AssemblyLoader.GetInt(196117), AssemblyLoader.GetInt(196121) * this.size_scale_));
   Vector3 localPosition2 = this.cardSprite.Cache.localPosition;
   localPosition2.z = AssemblyLoader.GetFloat(196125);
   this.cardSprite.Cache.localPosition = localPosition2;
  }
  catch (Exception ex)
  {
   // Logs the exception object itself; execution then returns normally.
   Debug.LogError(ex);
  }
 }

 /// <summary>
 /// Applies looked-up visibility flags to every part and runs the standard layout. It then sets the
 /// icon to the same fixed sprite that ShowProduceItem uses when its search finds nothing.
 /// </summary>
 public virtual void ShowEmpty() {
  ((JObject)this.cardSprite).SetVisible(AssemblyLoader.GetInt(196129) != 0);
  ((JObject)this.iconSprite).SetVisible(AssemblyLoader.GetInt(196133) != 0);
  this.SetSizeScale(this.size_scale_);
  if (this.amountText) {
   ((JObject)this.amountText).SetVisible(AssemblyLoader.GetInt(196137) != 0);
  }

  if (this.amountLabel) {
   ((JObject)this.amountLabel).SetVisible(AssemblyLoader.GetInt(196141) != 0);
  }

  // This comes after SetSizeScale, so the icon layout set there stays in place and only the sprite
  // and visibility change.
  this.iconSprite.TrySetSprite(AnimationLibrary.GetInstance().GetDefaultCollection(), ScriptLoader.GetString(162930));
  ((JObject)this.iconSprite).SetVisible(AssemblyLoader.GetInt(196145) != 0);
 }

 /// <summary>
 /// Same steps as ShowDefault with its own card sprite name and visibility lookups.
 /// </summary>
 public virtual void ShowLocked() {
  this.cardSprite.TrySetSprite(AnimationLibrary.GetInstance().GetDefaultCollection(), ScriptLoader.GetString(8711));
  this.iconSprite.TrySetSprite(AnimationLibrary.GetInstance().GetDefaultCollection(), ScriptLoader.GetString(8711));
  this.cardSprite.TrySetSprite(ScriptLoader.GetString(225879));
  ((JObject)this.cardSprite).SetVisible(AssemblyLoader.GetInt(196149) != 0);
  ((JObject)this.iconSprite).SetVisible(AssemblyLoader.GetInt(196153) != 0);
  if (this.amountLabel) ((JObject)this.amountLabel).SetVisible(AssemblyLoader.GetInt(196157) != 0);
  this.SetSizeScale(this.size_scale_);
 }

 /// <summary>
 /// Same steps as ShowDefault with its own card sprite name and visibility lookups.
 /// </summary>
 public virtual void ShowHidden() {
  this.cardSprite.TrySetSprite(AnimationLibrary.GetInstance().GetDefaultCollection(), ScriptLoader.GetString(8711));
  this.iconSprite.TrySetSprite(AnimationLibrary.GetInstance().GetDefaultCollection(), ScriptLoader.GetString(8711));
  this.cardSprite.TrySetSprite(ScriptLoader.GetString(225906));
  ((JObject)this.cardSprite).SetVisible(AssemblyLoader.GetInt(196161) != 0);
  ((JObject)this.iconSprite).SetVisible(AssemblyLoader.GetInt(196165) != 0);
  if (this.amountLabel) ((JObject)this.amountLabel).SetVisible(AssemblyLoader.GetInt(196169) != 0);
  this.SetSizeScale(this.size_scale_);
 }

 /// <summary>
 /// Passes no event data, so key branches that need a LevelRecord set no card and the event icon
 /// block is skipped.
 /// </summary>
 public override void Populate(Dictionary<string, object> data) => this.Populate(data, null);

 /// <summary>
 /// Forwards to the one-argument Populate.
 /// </summary>
 public void __nbabbe814463230d8abf59ea5(Dictionary<string, object> data) => this.Populate(data);

 /// <summary>
 /// Forwards to the one-argument Populate, so eventData is null on this path as well.
 /// </summary>
 public virtual void SetData(Dictionary<string, object> data) => this.Populate(data);

 /// <summary>
 /// Resets layout and visibility, then scans the reward keys for the first one that maps to a card
 /// name and reads that key's value as the amount. It sets the card, may overlay an event or tag
 /// icon, and shows a count label when the amount passes a threshold.
 /// </summary>
 public virtual void Populate(Dictionary<string, object> data, LevelRecord eventData) {
  // Default for the jacket flag, replaced when the dictionary carries the flag key. It only
  // decides whether the label gets a suffix.
  bool isJacket = AssemblyLoader.GetInt(196173) != 0;
  // The key is checked before the indexer is used, so a missing key never throws here.
  if (data.ContainsKey(ScriptLoader.GetString(225947))) isJacket = NullSettings.ToBool(data[ScriptLoader.GetString(225947)]);
  string cardName = null;
  string tagSprite = null;
  ((JObject)this.cardSprite).SetVisible(AssemblyLoader.GetInt(196177) != 0);
  ((JObject)this.iconSprite).SetVisible(AssemblyLoader.GetInt(196181) != 0);
  // SetSizeScale runs first; the card and icon scales are then overwritten with this method's own
  // base vectors.
  this.SetSizeScale(this.size_scale_);
  this.cardSprite.SetScale(new Vector3(AssemblyLoader.GetInt(196185), AssemblyLoader.GetInt(196189), AssemblyLoader.GetInt(196193)) * this.size_scale_);
  this.iconSprite.SetScale(new Vector3(AssemblyLoader.GetInt(196197), AssemblyLoader.GetInt(196201), AssemblyLoader.GetInt(196205)) * this.size_scale_);
  if (this.amountLabel) ((JObject)this.amountLabel).SetVisible(AssemblyLoader.GetInt(196209) != 0);
  if (this.amountText) ((JObject)this.amountText).SetVisible(AssemblyLoader.GetInt(196213) != 0);
  // The loop walks a snapshot of the keys. A Dictionary gives no defined order, so when data holds
  // several recognised keys, which one wins is not fixed.
  List<string> keys = new List<string>(data.Keys);
  // Stays at this looked-up start value when no key matches, and the label check at the end
  // compares against it.
  int amount = AssemblyLoader.GetInt(196217);
  string tagName = null;
  // Each plain key maps straight to a fixed card sprite name. Keys that match nothing leave
  // cardName null, and the loop moves on.
  foreach (string key in keys) {
   if (key == ScriptLoader.GetString(19827)) cardName = ScriptLoader.GetString(225974);
   else if (key == ScriptLoader.GetString(11467)) cardName = ScriptLoader.GetString(226009);
   else if (key == ScriptLoader.GetString(164145)) cardName = ScriptLoader.GetString(226046);
   else if (key == ScriptLoader.GetString(8362)) cardName = ScriptLoader.GetString(226091);
   else if (key == ScriptLoader.GetString(164160)) cardName = ScriptLoader.GetString(226130);
   else if (key == ScriptLoader.GetString(99580)) cardName = ScriptLoader.GetString(226167);
   else if (key == ScriptLoader.GetString(101112)) cardName = ScriptLoader.GetString(226214);
   else if (key == ScriptLoader.GetString(11504)) cardName = ScriptLoader.GetString(226257);
   else if (key == ScriptLoader.GetString(15633)) cardName = ScriptLoader.GetString(226296);
   else if (key == ScriptLoader.GetString(11526)) cardName = ScriptLoader.GetString(226337);
   else if (key == ScriptLoader.GetString(7527)) cardName = ScriptLoader.GetString(226376);
   else if (key == ScriptLoader.GetString(101101)) cardName = ScriptLoader.GetString(226417);
   else if (key == ScriptLoader.GetString(122447)) {
    // Without event data this key sets no card, so the loop carries on to later keys.
    if (eventData != null) {
     string eventTag = eventData.GetTag();
     // Removes a looked-up number of characters from the event tag to build the card name. A tag
     // too short for those counts makes Substring throw, and nothing in this method catches it.
     cardName = ScriptLoader.GetString(226458) + eventTag.Substring(AssemblyLoader.GetInt(196221), eventTag.Length - AssemblyLoader.GetInt(196225));
    }
   }
   else if (key.Length > AssemblyLoader.GetInt(196229) && key.Substring(AssemblyLoader.GetInt(196233), AssemblyLoader.GetInt(196237)) == ScriptLoader.GetString(164167)) {
    // Reached only for keys that pass the length check and start with the tag prefix; the &&
    // short-circuits, so shorter keys never reach Substring. The rest of the key is lowercased
    // before it is compared.
    tagName = key.Substring(AssemblyLoader.GetInt(196241));
    tagName = tagName.ToLower();
    // Every prefixed key sets the same card name, and the tag itself only chooses tagSprite. A tag
    // that matches no entry leaves tagSprite null.
    cardName = ScriptLoader.GetString(226497);
    // Exact matches are tried in order, apart from one entry that compares only a leading slice of
    // the tag. Two different tags map to the same sprite string.
    if (tagName == ScriptLoader.GetString(226542)) tagSprite = ScriptLoader.GetString(226561);
    else if (tagName == ScriptLoader.GetString(226574)) tagSprite = ScriptLoader.GetString(226593);
    else if (tagName == ScriptLoader.GetString(165302)) tagSprite = ScriptLoader.GetString(99503);
    else if (tagName == ScriptLoader.GetString(164964)) tagSprite = ScriptLoader.GetString(15633);
    else if (tagName == ScriptLoader.GetString(164943)) tagSprite = ScriptLoader.GetString(11504);
    else if (tagName == ScriptLoader.GetString(164987)) tagSprite = ScriptLoader.GetString(99541);
    else if (tagName == ScriptLoader.GetString(164846)) tagSprite = ScriptLoader.GetString(226608);
    else if (tagName == ScriptLoader.GetString(165275)) tagSprite = ScriptLoader.GetString(226623);
    else if (tagName == ScriptLoader.GetString(164859)) tagSprite = ScriptLoader.GetString(99580);
    else if (tagName.Length >= AssemblyLoader.GetInt(196245) && tagName.Substring(AssemblyLoader.GetInt(196249), AssemblyLoader.GetInt(196253)) == ScriptLoader.GetString(226652)) tagSprite = ScriptLoader.GetString(226675);
    else if (tagName == ScriptLoader.GetString(165008)) tagSprite = ScriptLoader.GetString(9174);
    else if (tagName == ScriptLoader.GetString(226700)) tagSprite = ScriptLoader.GetString(19827);
    else if (tagName == ScriptLoader.GetString(165047)) tagSprite = ScriptLoader.GetString(226741);
    else if (tagName == ScriptLoader.GetString(226750)) tagSprite = ScriptLoader.GetString(19827);
   }

   // The first key that produced a card name stops the scan; its value becomes the amount even if
   // later keys would also match.
   if (cardName != null) {
    // The value is converted with NullSettings.ToInt; how it handles odd values is up to that
    // helper.
    amount = NullSettings.ToInt(data[key]);
    break;
   }
  }

  // When no key matched, the card keeps the sprite it already had, but the visibility line that
  // follows still runs.
  if (!string.IsNullOrEmpty(cardName)) {
   this.cardSprite.TrySetSprite(AnimationLibrary.GetInstance().GetCardCollection(), cardName);
  }

  ((JObject)this.cardSprite).SetVisible(AssemblyLoader.GetInt(196257) != 0);
  // Runs only with event data and when the card name equals the one set by the key branch, or the
  // one set by the tag-prefix branch. Both sprites get new depths and the icon gets an overlay.
  if (eventData != null && (cardName == ScriptLoader.GetString(226376) || cardName == ScriptLoader.GetString(226497))) {
   Vector3 localPosition = this.cardSprite.Cache.localPosition;
   localPosition.z = AssemblyLoader.GetFloat(196261);
   this.cardSprite.Cache.localPosition = localPosition;
   Vector3 localPosition2 = this.iconSprite.Cache.localPosition;
   localPosition2.z = AssemblyLoader.GetFloat(196265);
   this.iconSprite.Cache.localPosition = localPosition2;
   ((JObject)this.iconSprite).SetVisible(AssemblyLoader.GetInt(196269) != 0);
   // The overlay comes either from the event's reward icon id in the card collection or, for tag
   // keys, from the tag sprite in the default collection.
   if (cardName == ScriptLoader.GetString(226376)) {
    CurveData reward = eventData.GetReward();
    this.iconSprite.TrySetSprite(AnimationLibrary.GetInstance().GetCardCollection(), ScriptLoader.GetString(14971) + reward.GetIconId() + ScriptLoader.GetString(15001));
   }
   else {
    // A null tagSprite joins as an empty string in C#, so an unknown tag gives the prefix and
    // suffix with nothing between them instead of throwing.
    this.iconSprite.TrySetSprite(AnimationLibrary.GetInstance().GetDefaultCollection(), ScriptLoader.GetString(226767) + tagSprite + ScriptLoader.GetString(15001));
   }
  }

  // The label appears only when it exists and the amount is above the looked-up threshold.
  // Otherwise it keeps the visibility set near the top of the method.
  if (this.amountLabel && amount > AssemblyLoader.GetInt(196273)) {
   // The text is the prefix string, then the amount in decimal, then a suffix added only when the
   // jacket flag is set.
   this.amountLabel.SetText(ScriptLoader.GetString(2537) + amount.ToString() + (!isJacket ? string.Empty : ScriptLoader.GetString(2540)));
   ((JObject)this.amountLabel).SetVisible(AssemblyLoader.GetInt(196277) != 0);
  }
 }

 /// <summary>
 /// Shows a card named by a prefix plus item_type, optionally with a jacket overlay icon. The label
 /// shows item_id itself when it is above a threshold.
 /// </summary>
 public virtual void ShowTypedCard(string item_type, int item_id, bool is_jacket) {
  ((JObject)this.cardSprite).SetVisible(AssemblyLoader.GetInt(196281) != 0);
  ((JObject)this.iconSprite).SetVisible(AssemblyLoader.GetInt(196285) != 0);
  this.SetSizeScale(this.size_scale_);
  // Both scales are multiplied by size_scale_ and then by an extra looked-up factor, so they
  // differ from what SetSizeScale sets.
  this.cardSprite.SetScale(new Vector3(AssemblyLoader.GetInt(196289), AssemblyLoader.GetInt(196293), AssemblyLoader.GetInt(196297)) * this.size_scale_ * AssemblyLoader.GetFloat(196301));
  this.iconSprite.SetScale(new Vector3(AssemblyLoader.GetInt(196305), AssemblyLoader.GetInt(196309), AssemblyLoader.GetInt(196313)) * this.size_scale_ * AssemblyLoader.GetFloat(196317));
  if (this.amountLabel) ((JObject)this.amountLabel).SetVisible(AssemblyLoader.GetInt(196321) != 0);
  if (this.amountText) ((JObject)this.amountText).SetVisible(AssemblyLoader.GetInt(196325) != 0);
  // Unlike Populate this always sets a sprite. An unknown item_type gives a name that TrySetSprite
  // may not find.
  this.cardSprite.TrySetSprite(AnimationLibrary.GetInstance().GetCardCollection(), ScriptLoader.GetString(20161) + item_type);
  ((JObject)this.cardSprite).SetVisible(AssemblyLoader.GetInt(196329) != 0);
  Vector3 localPosition = this.cardSprite.Cache.localPosition;
  localPosition.z = AssemblyLoader.GetFloat(196333);
  this.cardSprite.Cache.localPosition = localPosition;
  // Without is_jacket the icon keeps its earlier sprite and the visibility chosen at the top.
  if (is_jacket)
  {
   this.iconSprite.TrySetSprite(AnimationLibrary.GetInstance().GetCardCollection(), ScriptLoader.GetString(226790));
   ((JObject)this.iconSprite).SetVisible(AssemblyLoader.GetInt(196337) != 0);
   Vector3 localPosition2 = this.iconSprite.Cache.localPosition;
   localPosition2.z = AssemblyLoader.GetFloat(196341);
   this.iconSprite.Cache.localPosition = localPosition2;
  }

  // The label text is the id number; with no label, or an id at or below the threshold, the label
  // keeps its earlier text.
  if (this.amountLabel && item_id > AssemblyLoader.GetInt(196345))
  {
   this.amountLabel.SetText(item_id.ToString());
   ((JObject)this.amountLabel).SetVisible(AssemblyLoader.GetInt(196349) != 0);
  }
 }

 /// <summary>
 /// Forwards all three arguments unchanged to ShowTypedCard.
 /// </summary>
 public void __n69c0a7b036db48a1cedce877(string item_type, int item_id, bool is_jacket) => this.ShowTypedCard(item_type, item_id, is_jacket);

 /// <summary>
 /// Like ShowTypedCard but with a different name prefix, no extra scale factor and no icon overlay.
 /// The icon only gets the visibility flag set at the start.
 /// </summary>
 public virtual void ShowCounted(string item_type, int item_id) {
  ((JObject)this.cardSprite).SetVisible(AssemblyLoader.GetInt(196353) != 0);
  ((JObject)this.iconSprite).SetVisible(AssemblyLoader.GetInt(196357) != 0);
  this.SetSizeScale(this.size_scale_);
  // Only the card scale is overridden here; the icon keeps the scale from SetSizeScale.
  this.cardSprite.SetScale(new Vector3(AssemblyLoader.GetInt(196361), AssemblyLoader.GetInt(196365), AssemblyLoader.GetInt(196369)) * this.size_scale_);
  if (this.amountLabel) ((JObject)this.amountLabel).SetVisible(AssemblyLoader.GetInt(196373) != 0);
  if (this.amountText) ((JObject)this.amountText).SetVisible(AssemblyLoader.GetInt(196377) != 0);
  // Uses the card collection with its own prefix, separate from the one in ShowTypedCard.
  this.cardSprite.TrySetSprite(AnimationLibrary.GetInstance().GetCardCollection(), ScriptLoader.GetString(223171) + item_type);
  ((JObject)this.cardSprite).SetVisible(AssemblyLoader.GetInt(196381) != 0);
  Vector3 localPosition = this.cardSprite.Cache.localPosition;
  localPosition.z = AssemblyLoader.GetFloat(196385);
  this.cardSprite.Cache.localPosition = localPosition;
  // The same threshold rule as ShowTypedCard, checked against its own looked-up value.
  if (this.amountLabel && item_id > AssemblyLoader.GetInt(196389))
  {
   this.amountLabel.SetText(item_id.ToString());
   ((JObject)this.amountLabel).SetVisible(AssemblyLoader.GetInt(196393) != 0);
  }
 }

 /// <summary>
 /// The bubble is the only child touched; the argument goes straight to its visibility.
 /// </summary>
 public virtual void SetAnimationEnabled(bool show) {
  if (this.bubbleSprite) ((JObject)this.bubbleSprite).SetVisible(show);
 }

 /// <summary>
 /// Sets a fixed card frame, then an icon from the default collection named by the prefix plus the
 /// raw index, with fixed depths and a scale that follows size_scale_.
 /// </summary>
 private void ShowCardVariantA(int index) {
  this.cardSprite.TrySetSprite(ScriptLoader.GetString(226835));
  ((JObject)this.cardSprite).SetVisible(AssemblyLoader.GetInt(196397) != 0);
  Vector3 localPosition = this.cardSprite.Cache.localPosition;
  localPosition.z = AssemblyLoader.GetFloat(196401);
  this.cardSprite.Cache.localPosition = localPosition;
  this.iconSprite.TrySetSprite(AnimationLibrary.GetInstance().GetDefaultCollection(), ScriptLoader.GetString(162992) + index);
  ((JObject)this.iconSprite).SetVisible(AssemblyLoader.GetInt(196405) != 0);
  localPosition = this.iconSprite.Cache.localPosition;
  localPosition.z = AssemblyLoader.GetFloat(196409);
  this.iconSprite.Cache.localPosition = localPosition;
  this.iconSprite.SetScale(new Vector3(AssemblyLoader.GetInt(196413), AssemblyLoader.GetInt(196417), AssemblyLoader.GetInt(196421)) * this.size_scale_);
  ((JObject)this.iconSprite).SetRect(new Vector4(AssemblyLoader.GetInt(196425), AssemblyLoader.GetInt(196429), AssemblyLoader.GetInt(196433), AssemblyLoader.GetInt(196437) * this.size_scale_));
 }

 /// <summary>
 /// Same steps as ShowCardVariantA with its own card name and its own lookup ids for depth and
 /// layout.
 /// </summary>
 private void ShowCardVariantB(int index) {
  this.cardSprite.TrySetSprite(ScriptLoader.GetString(226886));
  ((JObject)this.cardSprite).SetVisible(AssemblyLoader.GetInt(196441) != 0);
  Vector3 localPosition = this.cardSprite.Cache.localPosition;
  localPosition.z = AssemblyLoader.GetFloat(196445);
  this.cardSprite.Cache.localPosition = localPosition;
  this.iconSprite.TrySetSprite(AnimationLibrary.GetInstance().GetDefaultCollection(), ScriptLoader.GetString(162992) + index);
  ((JObject)this.iconSprite).SetVisible(AssemblyLoader.GetInt(196449) != 0);
  localPosition = this.iconSprite.Cache.localPosition;
  localPosition.z = AssemblyLoader.GetFloat(196453);
  this.iconSprite.Cache.localPosition = localPosition;
  this.iconSprite.SetScale(new Vector3(AssemblyLoader.GetInt(196457), AssemblyLoader.GetInt(196461), AssemblyLoader.GetInt(196465)) * this.size_scale_);
  ((JObject)this.iconSprite).SetRect(new Vector4(AssemblyLoader.GetInt(196469), AssemblyLoader.GetInt(196473), AssemblyLoader.GetInt(196477), AssemblyLoader.GetInt(196481) * this.size_scale_));
 }

 /// <summary>
 /// Same steps as ShowCardVariantA with its own card name and layout lookups.
 /// </summary>
 private void ShowCardVariantC(int index) {
  this.cardSprite.TrySetSprite(ScriptLoader.GetString(226929));
  ((JObject)this.cardSprite).SetVisible(AssemblyLoader.GetInt(196485) != 0);
  Vector3 localPosition = this.cardSprite.Cache.localPosition;
  localPosition.z = AssemblyLoader.GetFloat(196489);
  this.cardSprite.Cache.localPosition = localPosition;
  this.iconSprite.TrySetSprite(AnimationLibrary.GetInstance().GetDefaultCollection(), ScriptLoader.GetString(162992) + index);
  ((JObject)this.iconSprite).SetVisible(AssemblyLoader.GetInt(196493) != 0);
  localPosition = this.iconSprite.Cache.localPosition;
  localPosition.z = AssemblyLoader.GetFloat(196497);
  this.iconSprite.Cache.localPosition = localPosition;
  this.iconSprite.SetScale(new Vector3(AssemblyLoader.GetInt(196501), AssemblyLoader.GetInt(196505), AssemblyLoader.GetInt(196509)) * this.size_scale_);
  ((JObject)this.iconSprite).SetRect(new Vector4(AssemblyLoader.GetInt(196513), AssemblyLoader.GetInt(196517), AssemblyLoader.GetInt(196521), AssemblyLoader.GetInt(196525) * this.size_scale_));
 }

 /// <summary>
 /// Same as the other variants, except the icon name uses index plus an offset.
 /// </summary>
 private void ShowCardVariantD(int index) {
  this.cardSprite.TrySetSprite(ScriptLoader.GetString(226984));
  ((JObject)this.cardSprite).SetVisible(AssemblyLoader.GetInt(196529) != 0);
  Vector3 localPosition = this.cardSprite.Cache.localPosition;
  localPosition.z = AssemblyLoader.GetFloat(196533);
  this.cardSprite.Cache.localPosition = localPosition;
  // The offset is added to the index as a number before it is joined to the prefix, as in
  // ShowCategoryItem.
  this.iconSprite.TrySetSprite(AnimationLibrary.GetInstance().GetDefaultCollection(), ScriptLoader.GetString(162992) + (index + AssemblyLoader.GetInt(196537)));
  ((JObject)this.iconSprite).SetVisible(AssemblyLoader.GetInt(196541) != 0);
  localPosition = this.iconSprite.Cache.localPosition;
  localPosition.z = AssemblyLoader.GetFloat(196545);
  this.iconSprite.Cache.localPosition = localPosition;
  this.iconSprite.SetScale(new Vector3(AssemblyLoader.GetInt(196549), AssemblyLoader.GetInt(196553), AssemblyLoader.GetInt(196557)) * this.size_scale_);
  ((JObject)this.iconSprite).SetRect(new Vector4(AssemblyLoader.GetInt(196561), AssemblyLoader.GetInt(196565), AssemblyLoader.GetInt(196569), AssemblyLoader.GetInt(196573) * this.size_scale_));
 }

 /// <summary>
 /// Sets a fixed card frame, writes the plain amount to the label, and configures amountText as a
 /// fitted currency display whose code is a prefix plus the currency string.
 /// </summary>
 private void ShowCurrency(string currency, int amount) {
  this.cardSprite.TrySetSprite(ScriptLoader.GetString(227041));
  ((JObject)this.cardSprite).SetVisible(AssemblyLoader.GetInt(196577) != 0);
  Vector3 localPosition = this.cardSprite.Cache.localPosition;
  localPosition.z = AssemblyLoader.GetFloat(196581);
  this.cardSprite.Cache.localPosition = localPosition;
  if (this.amountLabel)
  {
   // The amount is written with no prefix or suffix, unlike in Populate.
   this.amountLabel.SetText(amount.ToString());
   ((JObject)this.amountLabel).SetVisible(AssemblyLoader.GetInt(196585) != 0);
  }

  // Only the last rect component and the font size follow size_scale_; the bounds are fixed.
  // scale_max_size_ is set from a looked-up base times size_scale_.
  if (this.amountText)
  {
   ((JObject)this.amountText).SetRect(new Vector4(AssemblyLoader.GetInt(196589), AssemblyLoader.GetInt(196593), AssemblyLoader.GetInt(196597), AssemblyLoader.GetInt(196601) * this.size_scale_));
   this.amountText.SetFontSize((int)(AssemblyLoader.GetInt(196605) * this.size_scale_));
   ((JObject)this.amountText).SetBounds(new Vector4(AssemblyLoader.GetInt(196609), AssemblyLoader.GetInt(196613), AssemblyLoader.GetInt(196617), AssemblyLoader.GetInt(196621)));
   this.amountText.scale_to_fit_ = AssemblyLoader.GetInt(196625) != 0;
   this.amountText.scale_max_size_ = AssemblyLoader.GetInt(196629) * this.size_scale_;
   // The code is set after the fit settings and bounds, so it is laid out with those settings.
   this.amountText.SetCode(ScriptLoader.GetString(227094) + currency);
   ((JObject)this.amountText).SetVisible(AssemblyLoader.GetInt(196633) != 0);
  }
 }

 /// <summary>
 /// Same steps as the card variants, but the icon name uses its own prefix and index plus an
 /// offset.
 /// </summary>
 private void ShowIndexedIcon(int index) {
  this.cardSprite.TrySetSprite(ScriptLoader.GetString(224716));
  ((JObject)this.cardSprite).SetVisible(AssemblyLoader.GetInt(196637) != 0);
  Vector3 localPosition = this.cardSprite.Cache.localPosition;
  localPosition.z = AssemblyLoader.GetFloat(196641);
  this.cardSprite.Cache.localPosition = localPosition;
  // The offset is added to the index as a number before it is joined to the prefix.
  this.iconSprite.TrySetSprite(AnimationLibrary.GetInstance().GetDefaultCollection(), ScriptLoader.GetString(1943) + (index + AssemblyLoader.GetInt(196645)));
  ((JObject)this.iconSprite).SetVisible(AssemblyLoader.GetInt(196649) != 0);
  localPosition = this.iconSprite.Cache.localPosition;
  localPosition.z = AssemblyLoader.GetFloat(196653);
  this.iconSprite.Cache.localPosition = localPosition;
  this.iconSprite.SetScale(new Vector3(AssemblyLoader.GetInt(196657), AssemblyLoader.GetInt(196661), AssemblyLoader.GetInt(196665)) * this.size_scale_);
  ((JObject)this.iconSprite).SetRect(new Vector4(AssemblyLoader.GetInt(196669), AssemblyLoader.GetInt(196673), AssemblyLoader.GetInt(196677), AssemblyLoader.GetInt(196681) * this.size_scale_));
 }

 /// <summary>
 /// Does nothing when the tile has no amount label.
 /// </summary>
 public virtual void SetLabelColor(Color color) {
  if (this.amountLabel) this.amountLabel.SetColor(color);
 }

 /// <summary>
 /// The card and icon are recoloured only when an amount label exists; the label's own colour is
 /// not changed.
 /// </summary>
 public virtual void SetTint(Color color) {
  if (this.amountLabel) {
   this.cardSprite.SetColor(color);
   this.iconSprite.SetColor(color);
  }
 }

 /// <summary>
 /// Only stores the value. It takes effect on the next press, and OnPress reads it again each time.
 /// </summary>
 public virtual void SetDim(float dim) => this.dimAmount = dim;

 /// <summary>
 /// Forwards its argument unchanged to SetDim.
 /// </summary>
 public void __n49957fada918166c031f8011(float dim) => this.SetDim(dim);

 /// <summary>
 /// Enabling sets the clickable flag, the bounding-box origin, the bounds and both handlers;
 /// disabling sets the flag from another lookup and clears both handlers.
 /// </summary>
 public virtual void SetClickable(bool active) {
  if (active) {
   this.bounding_box_clickable_ = AssemblyLoader.GetInt(196685) != 0;
   this.bounding_box_origin_ = new Vector4(AssemblyLoader.GetFloat(196689), AssemblyLoader.GetFloat(196693), AssemblyLoader.GetInt(196697), AssemblyLoader.GetInt(196701));
   // Width and height are computed from size_scale_ at call time. SetSizeScale does not update
   // them, so after a scale change call this again to resize the hit area.
   this.SetBounds(new Vector4(AssemblyLoader.GetInt(196705), AssemblyLoader.GetInt(196709), AssemblyLoader.GetInt(196713) * this.size_scale_, AssemblyLoader.GetInt(196717) * this.size_scale_));
   // Handlers are replaced rather than added, so calling this twice does not register them twice.
   this.SetPressHandler(new CompilerGenerated.VoidCallback(this.OnPress));
   this.SetReleaseHandler(new CompilerGenerated.VoidCallback(this.OnRelease));
   return;
  }

  // The origin and bounds from an earlier enable are left as they were.
  this.bounding_box_clickable_ = AssemblyLoader.GetInt(196721) != 0;
  this.SetPressHandler(null);
  this.SetReleaseHandler(null);
 }

 /// <summary>
 /// Darkens the card, icon, label and amount text by dimAmount, storing the label and text colours
 /// first so OnRelease can restore them.
 /// </summary>
 private void OnPress() {
  // At or below the looked-up threshold the press changes nothing and leaves the stored colours as
  // they were.
  if (!(this.dimAmount <= AssemblyLoader.GetInt(196725))) {
   // Each RGB channel is a looked-up base minus dimAmount. This replaces any SetTint colour,
   // whereas the label and text are scaled from their current colours.
   Color color = new Color(AssemblyLoader.GetInt(196729) - this.dimAmount, AssemblyLoader.GetInt(196733) - this.dimAmount, AssemblyLoader.GetInt(196737) - this.dimAmount);
   this.cardSprite.SetColor(color);
   this.iconSprite.SetColor(color);
   if (this.amountLabel) {
    // The colour is captured on every darkening press, so the most recent press decides what
    // OnRelease restores.
    this.labelColor = this.amountLabel.GetColor();
    // Unity's Color times float scales all four channels, so the label's alpha is reduced as well.
    this.amountLabel.SetColor(this.labelColor * (AssemblyLoader.GetInt(196741) - this.dimAmount));
   }

   if (this.amountText) {
    // Captured from the base colour, the same property SetBaseColor writes, so OnRelease puts back
    // exactly this value.
    this.amountColor = this.amountText.GetBaseColor();
    this.amountText.SetBaseColor(this.amountColor * (AssemblyLoader.GetInt(196745) - this.dimAmount));
   }
  }
 }

 /// <summary>
 /// Restores the colours captured by the most recent OnPress. When the press darkened the tile, card
 /// and icon go back to white, so a tint set through SetTint is lost after one press and release.
 /// </summary>
 private void OnRelease() {
  // Uses the same threshold lookup as OnPress. If SetDim changes dimAmount between a press and its
  // release, the two handlers can disagree about whether to act.
  if (this.dimAmount <= AssemblyLoader.GetInt(196725)) return;
  this.cardSprite.SetColor(Color.white);
  this.iconSprite.SetColor(Color.white);
  // Restores the colour stored by the last darkening press; if no press has darkened the tile,
  // this is the field's default value.
  if (this.amountLabel) this.amountLabel.SetColor(this.labelColor);
  if (this.amountText) this.amountText.SetBaseColor(this.amountColor);
 }
}
