/*
 * Fills a stat panel with up to seventeen label and value rows taken from a LevelRecord or from
 * dictionaries the caller builds, then adds an optional perk line, a curve description and wrapped
 * effect lines, stacking them downward from topY. Initialize has to run first: it resolves every
 * child widget under contentRoot and measures the column offsets and rowHeight that all later
 * layout reads. Every public entry point ends in the six-argument __n1b99f1d60eb3c0cfb874e0ca
 * overload, whether it starts from a record, a level delta, named changes or raw dictionaries.
 * That overload recomputes topY and rewrites the widgets on each call. The static BuildStatLines
 * turns a SpawnTable into localized effect lines, which the renderer places after the stat rows.
 */
using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using Core;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class DFPartyStat : JObject{
   public bool use_two_elemental_rows_ = false;
   /// <summary>
   /// These fields stay null until Initialize fills them. The "as" casts there leave a field null
   /// when the object has another type, and a null label makes the renderer skip its row.
   /// </summary>
   private JDynamicText statValue0;
   private JDynamicText statLabel0;
   private JDynamicText statValue1;
   private JDynamicText statLabel1;
   private JDynamicText statLabel5;
   private JDynamicText statValue5;
   private JDynamicText statLabel2;
   private JDynamicText statValue2;
   private JDynamicText statLabel3;
   private JDynamicText statValue3;
   private JDynamicText statLabel4;
   private JDynamicText statValue4;
   private JDynamicText statValue13;
   private JDynamicText statLabel13;
   private JDynamicText statValue9;
   private JDynamicText statLabel9;
   private JDynamicText statValue12;
   private JDynamicText statLabel12;
   private JDynamicText statValue10;
   private JDynamicText statLabel10;
   private JDynamicText statValue8;
   private JDynamicText statLabel8;
   private JDynamicText statValue6;
   private JDynamicText statLabel6;
   private JDynamicText statValue7;
   private JDynamicText statLabel7;
   private JDynamicText statValue11;
   private JDynamicText statLabel11;
   private JDynamicText statValue16;
   /// <summary>
   /// The three icons stand in the label column for their rows, which is why the renderer types its
   /// label array as JObject rather than JDynamicText.
   /// </summary>
   private JSprite statIcon16;
   private JDynamicText statValue14;
   private JSprite statIcon14;
   private JDynamicText statValue15;
   private JSprite statIcon15;
   /// <summary>
   /// curveText receives the combined curve description and effectText the first effect line. Both
   /// are optional, and the renderer skips each block whose widget is missing.
   /// </summary>
   private JDynamicText curveText;
   private JDynamicText effectText;
   /// <summary>
   /// Holds, in index order, the numbered extra effect widgets found in Initialize. Effect lines
   /// after the first go into these, and lines beyond what the list can hold are not placed.
   /// </summary>
   private List<JDynamicText> extraEffectTexts;
   /// <summary>
   /// When present, child widgets are resolved under the object it returns instead of under this
   /// object, and the renderer calls UpdateLayout and resets its scroll value after each fill.
   /// </summary>
   private JUIScrollableArea scrollArea;
   private JObject contentRoot;
   private JObject perkPanel;
   private JDynamicText perkText;
   private JSprite perkIcon;
   /// <summary>
   /// Set in Initialize according to which of the two perk panel names was found. When false, the
   /// panel is placed before the stat rows and its y becomes the row offset for all later rows;
   /// when true, it is moved below the last placed block at the end of rendering.
   /// </summary>
   private bool perkPanelFollowsRows;
   /// <summary>
   /// The x positions of the two columns, read in Initialize as the z component of reference
   /// widgets. PlaceRow uses the left pair when the row modulo its divisor is zero and the right
   /// pair otherwise; the curve and effect texts also use leftLabelOffset.
   /// </summary>
   private float leftLabelOffset;
   private float rightLabelOffset;
   private float leftValueOffset;
   private float rightValueOffset;
   /// <summary>
   /// The vertical step between grid lines, measured in Initialize as the difference of the w
   /// components of statValue5 and statValue3. GetRowY multiplies it by the line number, so a zero
   /// here stacks every row on the same Y.
   /// </summary>
   private float rowHeight;
   /// <summary>
   /// The baseline for all row positions. It is reset at the start of every render to this object's
   /// y minus one rowHeight, so GetRowY results follow the panel's current position.
   /// </summary>
   private float topY;
   public DFPartyStat (){
   }
   /// <summary>
   /// Resolves all child widgets and measures the layout constants. The render methods read these
   /// fields without checking that this ran, so calling them first leaves rowHeight and the offsets
   /// at the float default of zero and most widgets null.
   /// </summary>
   public override void Initialize (){
      // The scroll area is optional. If the first call returns nothing, contentRoot falls back to
      // this object, so the same child lookups below work with or without scrolling.
      this.scrollArea = (JUIScrollableArea)this.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(16608));
      if (this.scrollArea)this.contentRoot = this.scrollArea.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(16629));else 
      this.contentRoot = this;
      // Every row widget is resolved under contentRoot, so when a scroll area exists the rows are
      // searched only below the object it returned.
      this.statValue0 = this.contentRoot.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(204912)) as JDynamicText;
      this.statLabel0 = this.contentRoot.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(204965)) as JDynamicText;
      this.statValue1 = this.contentRoot.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(205006)) as JDynamicText;
      this.statLabel1 = this.contentRoot.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(205057)) as JDynamicText;
      this.statValue5 = this.contentRoot.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(205096)) as JDynamicText;
      this.statLabel5 = this.contentRoot.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(205135)) as JDynamicText;
      this.statValue2 = this.contentRoot.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(205162)) as JDynamicText;
      this.statLabel2 = this.contentRoot.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(205203)) as JDynamicText;
      this.statValue3 = this.contentRoot.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(205232)) as JDynamicText;
      this.statLabel3 = this.contentRoot.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(205275)) as JDynamicText;
      this.statValue4 = this.contentRoot.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(205306)) as JDynamicText;
      this.statLabel4 = this.contentRoot.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(205355)) as JDynamicText;
      this.statValue13 = this.contentRoot.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(205392)) as JDynamicText;
      this.statLabel13 = this.contentRoot.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(205447)) as JDynamicText;
      this.statValue9 = this.contentRoot.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(205490)) as JDynamicText;
      this.statLabel9 = this.contentRoot.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(205545)) as JDynamicText;
      this.statValue12 = this.contentRoot.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(205588)) as JDynamicText;
      this.statLabel12 = this.contentRoot.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(205637)) as JDynamicText;
      this.statValue10 = this.contentRoot.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(205674)) as JDynamicText;
      this.statLabel10 = this.contentRoot.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(205727)) as JDynamicText;
      this.statValue8 = this.contentRoot.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(205768)) as JDynamicText;
      this.statLabel8 = this.contentRoot.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(205815)) as JDynamicText;
      this.statValue6 = this.contentRoot.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(205850)) as JDynamicText;
      this.statLabel6 = this.contentRoot.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(205895)) as JDynamicText;
      this.statValue7 = this.contentRoot.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(205928)) as JDynamicText;
      this.statLabel7 = this.contentRoot.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(205969)) as JDynamicText;
      this.statValue11 = this.contentRoot.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(205998)) as JDynamicText;
      this.statLabel11 = this.contentRoot.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(206051)) as JDynamicText;
      // From here on the casts are direct. A null result stays null, but an object of another type
      // throws InvalidCastException, which aborts Initialize and leaves every later field unset.
      this.statValue16 = (JDynamicText)this.contentRoot.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(206092));
      this.statIcon16 = (JSprite)this.contentRoot.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(11526));
      this.statValue14 = (JDynamicText)this.contentRoot.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(206113));
      this.statIcon14 = (JSprite)this.contentRoot.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(11504));
      this.statValue15 = (JDynamicText)this.contentRoot.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(206134));
      this.statIcon15 = (JSprite)this.contentRoot.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(15633));
      this.curveText = (JDynamicText)this.contentRoot.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(206157));
      this.effectText = (JDynamicText)this.contentRoot.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(206178));
      // effectText's word wrap is set only here. The renderer passes its own Vector4 and flag to
      // this widget again on each call.
      if (this.effectText){
         this.effectText.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(179780) != 0);
         this.effectText.__n0ce3940bebf2b22a5d2108ec(
            new Vector4(
               AssemblyLoader.ccv(179784), 
               AssemblyLoader.ccv(179788), 
               AssemblyLoader.ccv(179792), 
               AssemblyLoader.ccv(179796)
            )
         );
         this.effectText.word_wrap_ = (AssemblyLoader.ccv(179800) != 0);
      }
      // Collects numbered siblings by appending an integer to a fixed ScriptLoader.cda string,
      // starting at one AssemblyLoader value and stepping by another. The first index whose result
      // is null ends the scan, so a gap in the numbering leaves out every widget after it.
      this.extraEffectTexts = new List<JDynamicText>();
      int index = AssemblyLoader.ccv(179804);
      JDynamicText extraText = (JDynamicText)this.contentRoot.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(206199) + index);
      while (extraText != null){
         this.extraEffectTexts.Add(extraText);
         index = index + AssemblyLoader.ccv(179808);
         extraText = (JDynamicText)this.contentRoot.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(206199) + index);
      }
      // Two panel names are tried in turn, and each carries its own perkPanelFollowsRows value. If
      // neither exists, perkPanel, perkText and perkIcon stay null and the renderer skips all perk
      // handling.
      this.perkPanel = this.contentRoot.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(8288));
      this.perkPanelFollowsRows = (AssemblyLoader.ccv(179812) != 0);
      if (this.perkPanel == null){
         this.perkPanel = this.contentRoot.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(206222));
         if (this.perkPanel)this.perkPanelFollowsRows = (AssemblyLoader.ccv(179816) != 0);
      }
      if (this.perkPanel){
         // perkText and perkIcon are resolved only under the panel, so they exist only when a
         // panel was found.
         this.perkText = (JDynamicText)this.perkPanel.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(17360));
         this.perkIcon = (JSprite)this.perkPanel.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(15270));
      }
      // Each offset starts from an AssemblyLoader default and is replaced by the z component of a
      // reference widget when that widget exists.
      this.leftLabelOffset = AssemblyLoader.ccv(179820);
      if (this.statLabel5)this.leftLabelOffset = this.statLabel5.__n37421fb83261f3ac6e20752a().z;
      this.rightLabelOffset = AssemblyLoader.ccv(179824);
      if (this.statValue2)this.rightLabelOffset = this.statLabel2.__n37421fb83261f3ac6e20752a().z;
      this.leftValueOffset = AssemblyLoader.ccv(179828);
      if (this.statValue5)this.leftValueOffset = this.statValue5.__n37421fb83261f3ac6e20752a().z;
      this.rightValueOffset = AssemblyLoader.ccv(179832);
      if (this.statValue2)this.rightValueOffset = this.statValue2.__n37421fb83261f3ac6e20752a().z;
      // For example, if statValue5's w is 120 and statValue3's w is 90, rowHeight becomes 30.
      // Without both widgets the AssemblyLoader default is kept.
      this.rowHeight = AssemblyLoader.ccv(179836);
      if (this.statValue5 != null && this.statValue3 != null){
         this.rowHeight = this.statValue5.__n37421fb83261f3ac6e20752a().w - this.statValue3.__n37421fb83261f3ac6e20752a().w;
      }
   }
   /// <summary>
   /// Builds the values dictionary from the record's getters and renders it without deltas. The
   /// record is also wrapped in an array inside a SpawnTable, so the renderer can show effect lines
   /// for it.
   /// </summary>
   public virtual void __n1b99f1d60eb3c0cfb874e0ca (LevelRecord record){
      Dictionary<string, object> values = new Dictionary<string, object>();
      // This is the only entry here that is shifted: the getter's result plus an AssemblyLoader
      // value. The other entries are stored as the getters return them.
      values[ScriptLoader.cda(137104)] = record.__n2d37035d29adb13da1bc43a5() + AssemblyLoader.ccv(179840);
      values[ScriptLoader.cda(162756)] = record.__ne77b9a9ae9e30b0dbdb6f510();
      values[ScriptLoader.cda(19827)] = record.__nf038decc242e73ab95e6a7bc();
      values[ScriptLoader.cda(11467)] = record.__nc8375c97ff4de7ffd388c9d4();
      values[ScriptLoader.cda(8362)] = record.__nc79b932e1e1da3c0e098e5ad();
      values[ScriptLoader.cda(203843)] = record.__n067dba1d4cb3765f24fcd163();
      values[ScriptLoader.cda(15900)] = record.__n0cbe2530826620a35c083d1e();
      values[ScriptLoader.cda(99614)] = record.__n3d73c0c831c942c1996ca667();
      values[ScriptLoader.cda(101101)] = record.__n434437dd2e551013d4d24b6c();
      values[ScriptLoader.cda(164160)] = record.__nf25a3ecbac0116fdbb747757();
      // The renderer reads this key back with an "as CurveData" cast to build the curve
      // description. The next key holds the level that description is evaluated at, read with
      // NullSettings.ToInt.
      values[ScriptLoader.cda(7527)] = record.__n8655173af1ec080de2dae0c6();
      values[ScriptLoader.cda(206263)] = record.__n19d2caac5b173e21e7f0e6a7();
      // The renderer reads this key with an "as string" cast, so a perk line appears only when
      // this getter returns a string.
      values[ScriptLoader.cda(8288)] = record.__n01ba4719c80b6fe911b091a7();
      int i = AssemblyLoader.ccv(179844);
      // Each rule name in GameRules.StatNames becomes its own key in values and is read with the rule
      // name as its argument.
      for (; i < GameRules.StatNames.Length; i += AssemblyLoader.ccv(179848)){
         values[GameRules.StatNames[i]] = record.__n5ef358b2b0d9ec7733f53e68(GameRules.StatNames[i]);
      }
      this.topY = this.__nabaf3907d9d8ae0f0abff3e5().y - this.rowHeight;
      // The same table construction appears in ApplyStatChanges. The table becomes effectTable,
      // which the renderer hands to BuildStatLines; otherTable is null in this call.
      LevelRecord[] records = new LevelRecord[AssemblyLoader.ccv(179852)];
      records[AssemblyLoader.ccv(179856)] = record;
      SpawnTable table = new SpawnTable(records, (Dictionary<string, int>)null, AssemblyLoader.ccv(179860));
      // deltas is null, so the renderer performs no delta lookup for any row. Both trailing flags
      // come from AssemblyLoader values.
      this.__n1b99f1d60eb3c0cfb874e0ca(values, (Dictionary<string, float>)null, table, (SpawnTable)null, AssemblyLoader.ccv(179864) != 0, AssemblyLoader.ccv(179868) != 0);
   }
   /// <summary>
   /// Public entry that forwards to the record overload, so both produce the same output.
   /// </summary>
   public virtual void ShowRecord (LevelRecord record){
      this.__n1b99f1d60eb3c0cfb874e0ca(record);
   }

   /// <summary>
   /// Previews a level change. values hold the record's current stats, and for each stat deltas
   /// hold the getter at level + levels minus the getter at the current level. For example, at
   /// level 4 with levels 2, a stat reading 100 now and 130 at level 6 gets a delta of 30. No
   /// SpawnTable is passed, so the effect block takes its null-table branch.
   /// </summary>
   public virtual void ApplyStatDelta (LevelRecord record, int levels){
      int level = record.__ne77b9a9ae9e30b0dbdb6f510();
      Dictionary<string, object> values = new Dictionary<string, object>();
      Dictionary<string, float> deltas = new Dictionary<string, float>();
      // The level key stores the level itself, and its delta below is the raw levels count rather
      // than a getter difference.
      values[ScriptLoader.cda(162756)] = level;
      values[ScriptLoader.cda(19827)] = record.__nf038decc242e73ab95e6a7bc();
      values[ScriptLoader.cda(11467)] = record.__nc8375c97ff4de7ffd388c9d4();
      values[ScriptLoader.cda(164160)] = record.__nf25a3ecbac0116fdbb747757();
      values[ScriptLoader.cda(8362)] = record.__nc79b932e1e1da3c0e098e5ad();
      values[ScriptLoader.cda(15900)] = record.__n0cbe2530826620a35c083d1e();
      int i = AssemblyLoader.ccv(179872);
      for (; i < GameRules.StatNames.Length; i += AssemblyLoader.ccv(179876)){
         values[GameRules.StatNames[i]] = record.__n5ef358b2b0d9ec7733f53e68(GameRules.StatNames[i]);
      }
      deltas[ScriptLoader.cda(162756)] = (float)levels;
      // The subtraction happens before the float cast, so it runs in the getters' own return type.
      deltas[ScriptLoader.cda(19827)] = (float)(record.__nf038decc242e73ab95e6a7bc(level + levels) - record.__nf038decc242e73ab95e6a7bc());
      deltas[ScriptLoader.cda(11467)] = (float)(record.__nc8375c97ff4de7ffd388c9d4(level + levels) - record.__nc8375c97ff4de7ffd388c9d4());
      deltas[ScriptLoader.cda(8362)] = (float)(record.__nc79b932e1e1da3c0e098e5ad(level + levels) - record.__nc79b932e1e1da3c0e098e5ad());
      deltas[ScriptLoader.cda(164160)] = (float)(record.__nf25a3ecbac0116fdbb747757(level + levels) - record.__nf25a3ecbac0116fdbb747757());
      deltas[ScriptLoader.cda(15900)] = record.__n0cbe2530826620a35c083d1e(level + levels) - record.__n0cbe2530826620a35c083d1e();
      i = AssemblyLoader.ccv(179880);
      // Rule stats get the same level-ahead difference, with the rule name passed together with
      // the target level.
      for (; i < GameRules.StatNames.Length; i += AssemblyLoader.ccv(179884)){
         deltas[GameRules.StatNames[i]] = (float)(record.__n5ef358b2b0d9ec7733f53e68(GameRules.StatNames[i], level + levels) - record.__n5ef358b2b0d9ec7733f53e68(GameRules.StatNames[i]));
      }
      // Deltas are passed with no tables. Whether a shown value includes its delta depends on the
      // addDeltas flag taken from an AssemblyLoader value.
      this.__n1b99f1d60eb3c0cfb874e0ca(values, deltas, (SpawnTable)null, (SpawnTable)null, AssemblyLoader.ccv(179888) != 0, AssemblyLoader.ccv(179892) != 0);
   }
   /// <summary>
   /// Shortcut for callers with current values only: no deltas or tables, addDeltas from an
   /// AssemblyLoader value, and showEmptyRows passed through.
   /// </summary>
   public virtual void __n1b99f1d60eb3c0cfb874e0ca (Dictionary<string, object> values, bool showEmptyRows){
      this.__n1b99f1d60eb3c0cfb874e0ca(values, (Dictionary<string, float>)null, (SpawnTable)null, (SpawnTable)null, AssemblyLoader.ccv(179896) != 0, showEmptyRows);
   }
   /// <summary>
   /// Same as the overload above, but with caller-supplied deltas.
   /// </summary>
   public virtual void __n1b99f1d60eb3c0cfb874e0ca (Dictionary<string, object> values, Dictionary<string, float> deltas, bool showEmptyRows){
      this.__n1b99f1d60eb3c0cfb874e0ca(values, deltas, (SpawnTable)null, (SpawnTable)null, AssemblyLoader.ccv(179900) != 0, showEmptyRows);
   }
   /// <summary>
   /// Turns a list of change names into a value and a delta for each affected stat. Each recognised
   /// fixed name stores the record's current stat under that stat's key. It also stores an amount,
   /// taken from the object returned by record.__n70c756aca20fa6fa9a13a080(), under a delta key
   /// specific to that change. A null array still renders, with both dictionaries empty.
   /// </summary>
   public virtual void ApplyStatChanges (LevelRecord record, string[] changes){
      Dictionary<string, object> values = new Dictionary<string, object>();
      Dictionary<string, float> deltas = new Dictionary<string, float>();
      if (changes != null){
         int i = AssemblyLoader.ccv(179904);
         // The fixed names form an else-if chain, so one entry matches at most one of them. The
         // same entry is still compared with every rule-name suffix below, and a repeated entry
         // simply writes the same keys again.
         while (i < changes.Length){
            if (changes[i] == ScriptLoader.cda(99932)){
               values[ScriptLoader.cda(19827)] = record.__nf038decc242e73ab95e6a7bc();
               // The paired names come in two kinds. One stores a getter's amount as is; the other
               // stores the getter minus an AssemblyLoader value, times another AssemblyLoader
               // value.
               deltas[ScriptLoader.cda(206296)] = (float)record.__n70c756aca20fa6fa9a13a080().__nf038decc242e73ab95e6a7bc();
            }
            else if (changes[i] == ScriptLoader.cda(100150)){
               values[ScriptLoader.cda(19827)] = record.__nf038decc242e73ab95e6a7bc();
               deltas[ScriptLoader.cda(206309)] = (record.__n70c756aca20fa6fa9a13a080().__n0cbe2530826620a35c083d1e() - AssemblyLoader.ccv(179908)) * AssemblyLoader.ccv(179912);
            }
            else if (changes[i] == ScriptLoader.cda(99909)){
               values[ScriptLoader.cda(11467)] = record.__nc8375c97ff4de7ffd388c9d4();
               deltas[ScriptLoader.cda(206322)] = (float)record.__n70c756aca20fa6fa9a13a080().__nc79b932e1e1da3c0e098e5ad();
            }
            else if (changes[i] == ScriptLoader.cda(100127)){
               values[ScriptLoader.cda(11467)] = record.__nc8375c97ff4de7ffd388c9d4();
               deltas[ScriptLoader.cda(206337)] = (record.__n70c756aca20fa6fa9a13a080().__n067dba1d4cb3765f24fcd163() - AssemblyLoader.ccv(179916)) * AssemblyLoader.ccv(179920);
            }
            else if (changes[i] == ScriptLoader.cda(99978)){
               values[ScriptLoader.cda(164160)] = record.__nf25a3ecbac0116fdbb747757();
               deltas[ScriptLoader.cda(206352)] = (float)record.__n70c756aca20fa6fa9a13a080().__nf25a3ecbac0116fdbb747757();
            }
            else if (changes[i] == ScriptLoader.cda(100196)){
               values[ScriptLoader.cda(164160)] = record.__nf25a3ecbac0116fdbb747757();
               deltas[ScriptLoader.cda(206367)] = (record.__n70c756aca20fa6fa9a13a080().__nffd2b38b328fe2e10d03587f() - AssemblyLoader.ccv(179924)) * AssemblyLoader.ccv(179928);
            }
            else if (changes[i] == ScriptLoader.cda(99953)){
               values[ScriptLoader.cda(8362)] = record.__nc79b932e1e1da3c0e098e5ad();
               deltas[ScriptLoader.cda(206382)] = (float)record.__n70c756aca20fa6fa9a13a080().__n434437dd2e551013d4d24b6c();
            }
            else if (changes[i] == ScriptLoader.cda(100171)){
               values[ScriptLoader.cda(8362)] = record.__nc79b932e1e1da3c0e098e5ad();
               deltas[ScriptLoader.cda(206399)] = (record.__n70c756aca20fa6fa9a13a080().__n5ef358b2b0d9ec7733f53e68() - AssemblyLoader.ccv(179932)) * AssemblyLoader.ccv(179936);
            }
            else if (changes[i] == ScriptLoader.cda(100030)){
               values[ScriptLoader.cda(101101)] = record.__n434437dd2e551013d4d24b6c();
               deltas[ScriptLoader.cda(206416)] = (float)record.__n70c756aca20fa6fa9a13a080().__n742ef2bb209e9ea73760a276();
            }
            else if (changes[i] == ScriptLoader.cda(100248)){
               values[ScriptLoader.cda(101101)] = record.__n434437dd2e551013d4d24b6c();
               deltas[ScriptLoader.cda(206435)] = (record.__n70c756aca20fa6fa9a13a080().__ne707bb0255363ce4af4d59c8() - AssemblyLoader.ccv(179940)) * AssemblyLoader.ccv(179944);
            }
            else if (changes[i] == ScriptLoader.cda(100057)){
               values[ScriptLoader.cda(99614)] = record.__n3d73c0c831c942c1996ca667();
               deltas[ScriptLoader.cda(206454)] = record.__n70c756aca20fa6fa9a13a080().__n907fc8ee5625eb4ce539e155();
            }
            else if (changes[i] == ScriptLoader.cda(100275)){
               values[ScriptLoader.cda(99614)] = record.__n3d73c0c831c942c1996ca667();
               deltas[ScriptLoader.cda(206477)] = (record.__n70c756aca20fa6fa9a13a080().__n88a570240d07fd1ed883b7b9() - AssemblyLoader.ccv(179948)) * AssemblyLoader.ccv(179952);
            }
            else if (changes[i] == ScriptLoader.cda(100001)){
               values[ScriptLoader.cda(203843)] = record.__n067dba1d4cb3765f24fcd163();
               deltas[ScriptLoader.cda(206500)] = record.__n70c756aca20fa6fa9a13a080().__nba3f41a0f9a89d07b7bfb26e();
            }
            else if (changes[i] == ScriptLoader.cda(100219)){
               values[ScriptLoader.cda(203843)] = record.__n067dba1d4cb3765f24fcd163();
               deltas[ScriptLoader.cda(206531)] = (record.__n70c756aca20fa6fa9a13a080().__n690ba5b8a42559f61d848e99() - AssemblyLoader.ccv(179956)) * AssemblyLoader.ccv(179960);
            }
            else if (changes[i] == ScriptLoader.cda(100094)){
               values[ScriptLoader.cda(15900)] = record.__n0cbe2530826620a35c083d1e();
               deltas[ScriptLoader.cda(206562)] = record.__n70c756aca20fa6fa9a13a080().__n14016934aaeb3931346dc771();
            }
            else if (changes[i] == ScriptLoader.cda(100312)){
               values[ScriptLoader.cda(15900)] = record.__n0cbe2530826620a35c083d1e();
               deltas[ScriptLoader.cda(206593)] = (record.__n70c756aca20fa6fa9a13a080().__nb0dc5c381a7c21a3fa9fdc2b() - AssemblyLoader.ccv(179964)) * AssemblyLoader.ccv(179968);
            }
            // For each rule stat, the name plus one suffix stores a flat amount under the stat
            // name plus the suffix the renderer checks for flat bonuses. The name plus a second
            // suffix stores a scaled amount under the percent-bonus suffix. No value entry is
            // written for rule stats here.
            int ruleIndex = AssemblyLoader.ccv(179972);
            while (ruleIndex < GameRules.StatNames.Length){
               if (changes[i] == GameRules.StatNames[ruleIndex] + ScriptLoader.cda(99846)){
                  deltas[GameRules.StatNames[ruleIndex] + ScriptLoader.cda(206624)] = (float)record.__n70c756aca20fa6fa9a13a080().__nee9040f65c341855e070ff43(GameRules.StatNames[ruleIndex]);
               }
               if (changes[i] == GameRules.StatNames[ruleIndex] + ScriptLoader.cda(99863)){
                  deltas[GameRules.StatNames[ruleIndex] + ScriptLoader.cda(206633)] = (record.__n70c756aca20fa6fa9a13a080().__n6aed3d9583fd4a13463ca873(GameRules.StatNames[ruleIndex]) - AssemblyLoader.ccv(179976)) * AssemblyLoader.ccv(179980);
               }
               ruleIndex += AssemblyLoader.ccv(179984);
            }
            i += AssemblyLoader.ccv(179988);
         }
      }
      // As in the record overload, the record is wrapped in a SpawnTable so effect lines appear
      // alongside the changes.
      this.topY = this.__nabaf3907d9d8ae0f0abff3e5().y - this.rowHeight;
      LevelRecord[] records = new LevelRecord[AssemblyLoader.ccv(179992)];
      records[AssemblyLoader.ccv(179996)] = record;
      SpawnTable table = new SpawnTable(records, (Dictionary<string, int>)null, AssemblyLoader.ccv(180000));
      this.__n1b99f1d60eb3c0cfb874e0ca(values, deltas, table, (SpawnTable)null, AssemblyLoader.ccv(180004) != 0, AssemblyLoader.ccv(180008) != 0);
   }
   /// <summary>
   /// The shared renderer works in a fixed order: perk text and early perk placement, the stat
   /// rows, the curve description, the effect lines, late perk placement, then the scroll reset.
   /// rowIndex counts placed slots and heightAdjust collects the extra height of wrapped text. Both
   /// carry from one block to the next, so moving a block changes where every later block lands.
   /// </summary>
   public virtual void __n1b99f1d60eb3c0cfb874e0ca (Dictionary<string, object> values, Dictionary<string, float> deltas, SpawnTable effectTable, SpawnTable otherTable, bool addDeltas, bool showEmptyRows){
      this.topY = this.__nabaf3907d9d8ae0f0abff3e5().y - this.rowHeight;
      // Stays at an AssemblyLoader value unless the perk panel is placed before the rows. In that
      // case it becomes the panel's y and is subtracted from every later row position.
      float rowOffset = AssemblyLoader.ccv(180012);
      string perk = null;
      string perkSprite = null;
      // The "as string" cast means a perk value of another type is treated like a missing one.
      if (values != null && values.ContainsKey(ScriptLoader.cda(8288))){
         perk = values[ScriptLoader.cda(8288)] as string;
      }
      if (perk != null){
         // If PerkSprite yields null for a non-null perk, neither the text block nor the hiding
         // branch below runs; only the late placement at the end can still move the panel.
         perkSprite = MathUtil.PerkSprite(perk);
      }
      if (this.perkPanel != null && perk != null && perkSprite != null){
         // Perk kinds are recognised by substring markers tested in order, and the first match
         // wins. Each numbered kind parses its level with UnityBuiltins.parseInt from the text
         // after a fixed AssemblyLoader position and asks GameRules for a ratio at that level. It
         // then scales the ratio by an AssemblyLoader factor and rounds with Mathf.Round, which
         // sends halves to the even integer, so 12.5 becomes 12.
         if (perk.IndexOf(ScriptLoader.cda(180611)) >= AssemblyLoader.ccv(180016)){
            int perkLevel = UnityBuiltins.parseInt(perk.Substring(AssemblyLoader.ccv(180020)));
            float ratio = GameRules.GetInstance().__na7c8b8d447cd4c99415c906a(perkLevel);
            int percent = (int)Mathf.Round(ratio * AssemblyLoader.ccv(180024));
            // Levels at or above the GameRules threshold use one localization code and lower
            // levels use another; both take the same rounded percent.
            if (perkLevel >= GameRules.GetInstance().__n92eba72bd612cf1d4846597b()){
               string[] args = new string[AssemblyLoader.ccv(180028)];
               args[AssemblyLoader.ccv(180032)] = percent.ToString();
               this.perkText.SetCode(ScriptLoader.cda(206642), args);
            }
            else{
               string[] args = new string[AssemblyLoader.ccv(180036)];
               args[AssemblyLoader.ccv(180040)] = percent.ToString();
               this.perkText.SetCode(ScriptLoader.cda(206697), args);
            }
         }
         else if (perk.IndexOf(ScriptLoader.cda(180649)) >= AssemblyLoader.ccv(180044)){
            int perkLevel = UnityBuiltins.parseInt(perk.Substring(AssemblyLoader.ccv(180048)));
            float ratio = GameRules.GetInstance().__na7f9045547466ec8dd4ae6db(perkLevel);
            int percent = (int)Mathf.Round(ratio * AssemblyLoader.ccv(180052));
            string[] args = new string[AssemblyLoader.ccv(180056)];
            args[AssemblyLoader.ccv(180060)] = percent.ToString();
            this.perkText.SetCode(ScriptLoader.cda(206752), args);
         }
         else if (perk.IndexOf(ScriptLoader.cda(180844)) >= AssemblyLoader.ccv(180064)){
            int perkLevel = UnityBuiltins.parseInt(perk.Substring(AssemblyLoader.ccv(180068)));
            float ratio = GameRules.GetInstance().__n6d2bae4fd9f6892ec95bdbc8(perkLevel);
            int percent = (int)Mathf.Round(ratio * AssemblyLoader.ccv(180072));
            // This kind is split further by comparing a fixed slice of the perk string with a
            // ScriptLoader.cda string.
            if (perk.Substring(AssemblyLoader.ccv(180076), AssemblyLoader.ccv(180080)) == ScriptLoader.cda(206813)){
               string[] args = new string[AssemblyLoader.ccv(180084)];
               args[AssemblyLoader.ccv(180088)] = percent.ToString();
               this.perkText.SetCode(ScriptLoader.cda(206818), args);
            }
            else{
               string[] args = new string[AssemblyLoader.ccv(180092)];
               args[AssemblyLoader.ccv(180096)] = percent.ToString();
               this.perkText.SetCode(ScriptLoader.cda(206873), args);
            }
         }
         else if (perk.IndexOf(ScriptLoader.cda(206928)) >= AssemblyLoader.ccv(180100))this.perkText.SetCode(ScriptLoader.cda(206939));else 
         if (perk.IndexOf(ScriptLoader.cda(206988)) >= AssemblyLoader.ccv(180104))this.perkText.SetCode(ScriptLoader.cda(206997));else 
         if (perk.IndexOf(ScriptLoader.cda(180624)) >= AssemblyLoader.ccv(180108)){
            int perkLevel = UnityBuiltins.parseInt(perk.Substring(AssemblyLoader.ccv(180112)));
            int amount = GameRules.GetInstance().__n330f727f4b59150983aa6292(perkLevel);
            float ratio = GameRules.GetInstance().__nab34c342b3b99152861b162b(perkLevel);
            int percent = (int)Mathf.Round(ratio * AssemblyLoader.ccv(180116));
            string[] args = new string[AssemblyLoader.ccv(180120)];
            args[AssemblyLoader.ccv(180124)] = amount.ToString();
            args[AssemblyLoader.ccv(180128)] = percent.ToString();
            this.perkText.SetCode(ScriptLoader.cda(207044), args);
         }
         else if (perk.IndexOf(ScriptLoader.cda(11437)) >= AssemblyLoader.ccv(180132)){
            int perkLevel = UnityBuiltins.parseInt(perk.Substring(AssemblyLoader.ccv(180136)));
            float ratio = GameRules.GetInstance().__na8d5dd63fba471ebcb1f3e8f(perkLevel);
            int percent = (int)Mathf.Round(ratio * AssemblyLoader.ccv(180140));
            string[] args = new string[AssemblyLoader.ccv(180144)];
            args[AssemblyLoader.ccv(180148)] = percent.ToString();
            this.perkText.SetCode(ScriptLoader.cda(207107), args);
         }
         else if (perk.IndexOf(ScriptLoader.cda(207162)) >= AssemblyLoader.ccv(180152)){
            int perkLevel = UnityBuiltins.parseInt(perk.Substring(AssemblyLoader.ccv(180156)));
            int percent = (int)Mathf.Round(GameRules.GetInstance().__n9429193a40303966886d9f1d(perkLevel) * AssemblyLoader.ccv(180160));
            string[] args = new string[AssemblyLoader.ccv(180164)];
            args[AssemblyLoader.ccv(180168)] = percent.ToString();
            this.perkText.SetCode(ScriptLoader.cda(207177), args);
         }
         else if (perk.IndexOf(ScriptLoader.cda(207230)) >= AssemblyLoader.ccv(180172)){
            int perkLevel = UnityBuiltins.parseInt(perk.Substring(AssemblyLoader.ccv(180176)));
            int firstPercent = (int)Mathf.Round(GameRules.GetInstance().__nae73cbf5ed35a09a919057d9(perkLevel) * AssemblyLoader.ccv(180180));
            int secondPercent = (int)Mathf.Round(GameRules.GetInstance().__n9c85ae29c8bdc4831e0bebe9(perkLevel) * AssemblyLoader.ccv(180184));
            string[] args = new string[AssemblyLoader.ccv(180188)];
            args[AssemblyLoader.ccv(180192)] = firstPercent.ToString();
            args[AssemblyLoader.ccv(180196)] = secondPercent.ToString();
            this.perkText.SetCode(ScriptLoader.cda(207253), args);
         }
         // The icon and the flag setter run for every perk that reaches this block, even when no
         // marker matched; in that case perkText keeps its previous text.
         this.perkIcon.TrySetSprite(perkSprite);
         this.perkPanel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(180200) != 0);
      }
      // Early placement moves the panel to the row Y given by two AssemblyLoader values. Its y
      // from before the move becomes rowOffset, so every stat row below is shifted by that amount,
      // and panelY minus rowOffset is passed as w.
      if (this.perkPanel && perk != null && perkSprite != null && !this.perkPanelFollowsRows){
         float panelY = this.GetRowY(AssemblyLoader.ccv(180204), AssemblyLoader.ccv(180208));
         rowOffset = this.perkPanel.__nabaf3907d9d8ae0f0abff3e5().y;
         this.perkPanel.__n9883f0e5243f679c63323ba7(
            new Vector4(
               AssemblyLoader.ccv(180212), 
               AssemblyLoader.ccv(180216), 
               this.leftLabelOffset, 
               panelY - rowOffset
            )
         );
      }
      else if (this.perkPanel && perk == null){
         this.perkPanel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(180220) != 0);
      }
      // statKeys, percentRows, rowLabels and rowValues are parallel arrays, and entry i of each
      // describes one row. The loop runs to statKeys.Length, so the other three must be at least
      // that long. The keys written last are the same strings Initialize used to find the three
      // icons.
      string[] statKeys = new string[AssemblyLoader.ccv(180224)];
      statKeys[AssemblyLoader.ccv(180228)] = ScriptLoader.cda(137104);
      statKeys[AssemblyLoader.ccv(180232)] = ScriptLoader.cda(162756);
      statKeys[AssemblyLoader.ccv(180236)] = ScriptLoader.cda(11467);
      statKeys[AssemblyLoader.ccv(180240)] = ScriptLoader.cda(8362);
      statKeys[AssemblyLoader.ccv(180244)] = ScriptLoader.cda(207314);
      statKeys[AssemblyLoader.ccv(180248)] = ScriptLoader.cda(19827);
      statKeys[AssemblyLoader.ccv(180252)] = ScriptLoader.cda(101101);
      statKeys[AssemblyLoader.ccv(180256)] = ScriptLoader.cda(164160);
      statKeys[AssemblyLoader.ccv(180260)] = ScriptLoader.cda(203843);
      statKeys[AssemblyLoader.ccv(180264)] = ScriptLoader.cda(207329);
      statKeys[AssemblyLoader.ccv(180268)] = ScriptLoader.cda(15900);
      statKeys[AssemblyLoader.ccv(180272)] = ScriptLoader.cda(207350);
      statKeys[AssemblyLoader.ccv(180276)] = ScriptLoader.cda(99614);
      statKeys[AssemblyLoader.ccv(180280)] = ScriptLoader.cda(207369);
      statKeys[AssemblyLoader.ccv(180284)] = ScriptLoader.cda(11504);
      statKeys[AssemblyLoader.ccv(180288)] = ScriptLoader.cda(15633);
      statKeys[AssemblyLoader.ccv(180292)] = ScriptLoader.cda(11526);
      // Slots not assigned below keep the C# default of false. A true slot scales both the value
      // and the delta by an AssemblyLoader factor and appends a suffix to the value text.
      bool[] percentRows = new bool[AssemblyLoader.ccv(180296)];
      percentRows[AssemblyLoader.ccv(180300)] = AssemblyLoader.ccv(180304) != 0;
      percentRows[AssemblyLoader.ccv(180308)] = AssemblyLoader.ccv(180312) != 0;
      percentRows[AssemblyLoader.ccv(180316)] = AssemblyLoader.ccv(180320) != 0;
      percentRows[AssemblyLoader.ccv(180324)] = AssemblyLoader.ccv(180328) != 0;
      percentRows[AssemblyLoader.ccv(180332)] = AssemblyLoader.ccv(180336) != 0;
      percentRows[AssemblyLoader.ccv(180340)] = AssemblyLoader.ccv(180344) != 0;
      JObject[] rowLabels = new JObject[AssemblyLoader.ccv(180348)];
      rowLabels[AssemblyLoader.ccv(180352)] = this.statLabel0;
      rowLabels[AssemblyLoader.ccv(180356)] = this.statLabel1;
      rowLabels[AssemblyLoader.ccv(180360)] = this.statLabel2;
      rowLabels[AssemblyLoader.ccv(180364)] = this.statLabel3;
      rowLabels[AssemblyLoader.ccv(180368)] = this.statLabel4;
      rowLabels[AssemblyLoader.ccv(180372)] = this.statLabel5;
      rowLabels[AssemblyLoader.ccv(180376)] = this.statLabel6;
      rowLabels[AssemblyLoader.ccv(180380)] = this.statLabel7;
      rowLabels[AssemblyLoader.ccv(180384)] = this.statLabel8;
      rowLabels[AssemblyLoader.ccv(180388)] = this.statLabel9;
      rowLabels[AssemblyLoader.ccv(180392)] = this.statLabel10;
      rowLabels[AssemblyLoader.ccv(180396)] = this.statLabel11;
      rowLabels[AssemblyLoader.ccv(180400)] = this.statLabel12;
      rowLabels[AssemblyLoader.ccv(180404)] = this.statLabel13;
      rowLabels[AssemblyLoader.ccv(180408)] = this.statIcon14;
      rowLabels[AssemblyLoader.ccv(180412)] = this.statIcon15;
      rowLabels[AssemblyLoader.ccv(180416)] = this.statIcon16;
      JDynamicText[] rowValues = new JDynamicText[AssemblyLoader.ccv(180420)];
      rowValues[AssemblyLoader.ccv(180424)] = this.statValue0;
      rowValues[AssemblyLoader.ccv(180428)] = this.statValue1;
      rowValues[AssemblyLoader.ccv(180432)] = this.statValue2;
      rowValues[AssemblyLoader.ccv(180436)] = this.statValue3;
      rowValues[AssemblyLoader.ccv(180440)] = this.statValue4;
      rowValues[AssemblyLoader.ccv(180444)] = this.statValue5;
      rowValues[AssemblyLoader.ccv(180448)] = this.statValue6;
      rowValues[AssemblyLoader.ccv(180452)] = this.statValue7;
      rowValues[AssemblyLoader.ccv(180456)] = this.statValue8;
      rowValues[AssemblyLoader.ccv(180460)] = this.statValue9;
      rowValues[AssemblyLoader.ccv(180464)] = this.statValue10;
      rowValues[AssemblyLoader.ccv(180468)] = this.statValue11;
      rowValues[AssemblyLoader.ccv(180472)] = this.statValue12;
      rowValues[AssemblyLoader.ccv(180476)] = this.statValue13;
      rowValues[AssemblyLoader.ccv(180480)] = this.statValue14;
      rowValues[AssemblyLoader.ccv(180484)] = this.statValue15;
      rowValues[AssemblyLoader.ccv(180488)] = this.statValue16;
      // rowIndex advances only for rows that are formatted and placed, so skipped rows leave no
      // gap in the grid.
      int rowIndex = AssemblyLoader.ccv(180492);
      int i = AssemblyLoader.ccv(180496);
      while (i < statKeys.Length){
         // Each row's widgets get a Vector4 through __n0ce3940bebf2b22a5d2108ec before the
         // decision below, and another one once the row is chosen for formatting.
         if (rowValues[i])rowValues[i].__n0ce3940bebf2b22a5d2108ec(
            new Vector4(
               AssemblyLoader.ccv(180500), 
               AssemblyLoader.ccv(180504), 
               AssemblyLoader.ccv(180508), 
               AssemblyLoader.ccv(180512)
            )
         );
         if (rowLabels[i])rowLabels[i].__n0ce3940bebf2b22a5d2108ec(
            new Vector4(
               AssemblyLoader.ccv(180516), 
               AssemblyLoader.ccv(180520), 
               AssemblyLoader.ccv(180524), 
               AssemblyLoader.ccv(180528)
            )
         );
         // Rows with no label or icon widget are skipped without touching rowIndex.
         if (rowLabels[i] != null){
            float value = AssemblyLoader.ccv(180532);
            float delta = AssemblyLoader.ccv(180536);
            bool hasValue = AssemblyLoader.ccv(180540) != 0;
            bool hasDelta = AssemblyLoader.ccv(180544) != 0;
            bool isFlatBonus = AssemblyLoader.ccv(180548) != 0;
            bool isPercentBonus = AssemblyLoader.ccv(180552) != 0;
            if (values == null){
               rowValues[i].__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(180556) != 0);
               rowLabels[i].__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(180560) != 0);
            }
            else{
               // Values are converted with NullSettings.ToFloat, so a dictionary entry may be of any
               // boxed type that it accepts.
               if (values.ContainsKey(statKeys[i])){
                  value = NullSettings.ToFloat(values[statKeys[i]]);
                  hasValue = AssemblyLoader.ccv(180564) != 0;
               }
               // The delta lookup tries the plain key, then the key plus the flat-bonus suffix,
               // then the key plus the percent-bonus suffix. The first hit wins, so a stat with
               // both a plain and a suffixed delta uses only the plain one.
               if (deltas != null){
                  if (deltas.ContainsKey(statKeys[i])){
                     delta = deltas[statKeys[i]];
                     hasDelta = AssemblyLoader.ccv(180568) != 0;
                  }
                  else if (deltas.ContainsKey(statKeys[i] + ScriptLoader.cda(206624))){
                     delta = deltas[statKeys[i] + ScriptLoader.cda(206624)];
                     hasDelta = AssemblyLoader.ccv(180572) != 0;
                     isFlatBonus = AssemblyLoader.ccv(180576) != 0;
                  }
                  else if (deltas.ContainsKey(statKeys[i] + ScriptLoader.cda(206633))){
                     delta = deltas[statKeys[i] + ScriptLoader.cda(206633)];
                     hasDelta = AssemblyLoader.ccv(180580) != 0;
                     isPercentBonus = AssemblyLoader.ccv(180584) != 0;
                  }
               }
               // Rows with neither a value nor a delta take the first branch. Rows whose value and
               // delta both equal their AssemblyLoader values take the second when showEmptyRows
               // is false; that test is an exact float comparison. Every other row is formatted
               // and placed.
               if (rowValues[i] != null && rowLabels[i] != null){
                  if (!hasValue && !hasDelta){
                     rowValues[i].__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(180588) != 0);
                     rowLabels[i].__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(180592) != 0);
                  }
                  else if (value == AssemblyLoader.ccv(180596) && delta == AssemblyLoader.ccv(180600) && !showEmptyRows){
                     rowValues[i].__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(180604) != 0);
                     rowLabels[i].__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(180608) != 0);
                  }
                  else{
                     rowValues[i].__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(180612) != 0);
                     rowLabels[i].__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(180616) != 0);
                     rowValues[i].__n0ce3940bebf2b22a5d2108ec(
                        new Vector4(
                           AssemblyLoader.ccv(180620), 
                           AssemblyLoader.ccv(180624), 
                           AssemblyLoader.ccv(180628), 
                           AssemblyLoader.ccv(180632)
                        )
                     );
                     rowLabels[i].__n0ce3940bebf2b22a5d2108ec(
                        new Vector4(
                           AssemblyLoader.ccv(180636), 
                           AssemblyLoader.ccv(180640), 
                           AssemblyLoader.ccv(180644), 
                           AssemblyLoader.ccv(180648)
                        )
                     );
                     // For example, value 50 with delta 5 gives 55 when addDeltas is true and 50
                     // when it is false. On a percent row, the result and the delta are then both
                     // multiplied by the same factor.
                     float shownValue = value;
                     if (addDeltas){
                        shownValue = shownValue + delta;
                     }
                     if (percentRows[i]){
                        shownValue = shownValue * AssemblyLoader.ccv(180652);
                        delta = delta * AssemblyLoader.ccv(180656);
                     }
                     // Both numbers use the ScriptLoader.cda(1526) format string, and the value
                     // gets the percent suffix only on percent rows.
                     string valueText = shownValue.ToString(ScriptLoader.cda(1526)) + 
                     (!percentRows[i]?string.Empty:ScriptLoader.cda(2540));
                     string deltaText = delta.ToString(ScriptLoader.cda(1526));
                     // A percent bonus gets the same suffix as percent rows, while a flat bonus on
                     // a percent row gets a different one.
                     if (isPercentBonus){
                        deltaText = deltaText + ScriptLoader.cda(2540);
                     }else 
                     if (isFlatBonus && percentRows[i]){
                        deltaText = deltaText + ScriptLoader.cda(207390);
                     }
                     // Bonus rows show only the delta text, with the localization code chosen by
                     // the delta's sign against AssemblyLoader thresholds. The tests are written
                     // as "not less-or-equal" and "not greater-or-equal", so a NaN delta passes
                     // the first test and takes the first code.
                     if (isPercentBonus || isFlatBonus){
                        if (!(delta <= AssemblyLoader.ccv(180660))){
                           string[] args = new string[AssemblyLoader.ccv(180664)];
                           args[AssemblyLoader.ccv(180668)] = deltaText;
                           rowValues[i].SetCode(ScriptLoader.cda(207395), args);
                        }else 
                        if (!(delta >= AssemblyLoader.ccv(180672))){
                           string[] args = new string[AssemblyLoader.ccv(180676)];
                           args[AssemblyLoader.ccv(180680)] = deltaText;
                           rowValues[i].SetCode(ScriptLoader.cda(207452), args);
                        }else 
                        if (deltas != null){
                           string[] args = new string[AssemblyLoader.ccv(180684)];
                           args[AssemblyLoader.ccv(180688)] = deltaText;
                           rowValues[i].SetCode(ScriptLoader.cda(207513), args);
                        }else {
                           rowValues[i].SetText(deltaText);
                        }
                     }
                     else{
                        // Plain rows choose between two codes with the same sign tests and pass
                        // both the value and the delta text. When addDeltas is false, the code
                        // gets an extra ScriptLoader.cda suffix, so the wording can differ between
                        // a shown sum and a shown base value. A delta between the thresholds uses
                        // the neutral code if a deltas dictionary exists, and the bare value text
                        // otherwise.
                        if (!(delta <= AssemblyLoader.ccv(180692))){
                           string code = ScriptLoader.cda(207554) + (!addDeltas?ScriptLoader.cda(207595):string.Empty);
                           string[] args = new string[AssemblyLoader.ccv(180696)];
                           args[AssemblyLoader.ccv(180700)] = valueText;
                           args[AssemblyLoader.ccv(180704)] = deltaText;
                           rowValues[i].SetCode(code, args);
                        }else 
                        if (!(delta >= AssemblyLoader.ccv(180708))){
                           string code = ScriptLoader.cda(207602) + (!addDeltas?ScriptLoader.cda(207595):string.Empty);
                           string[] args = new string[AssemblyLoader.ccv(180712)];
                           args[AssemblyLoader.ccv(180716)] = valueText;
                           args[AssemblyLoader.ccv(180720)] = deltaText;
                           rowValues[i].SetCode(code, args);
                        }else 
                        if (deltas != null){
                           string[] args = new string[AssemblyLoader.ccv(180724)];
                           args[AssemblyLoader.ccv(180728)] = valueText;
                           args[AssemblyLoader.ccv(180732)] = deltaText;
                           rowValues[i].SetCode(ScriptLoader.cda(207513), args);
                        }else {
                           rowValues[i].SetText(valueText);
                        }
                     }
                     // PlaceRow positions both widgets at the grid slot for the current rowIndex
                     // and calls their flag setter before rowIndex advances.
                     this.PlaceRow(rowIndex, rowLabels[i], rowValues[i], rowOffset);
                     // Rows whose key is also one of GameRules.StatNames get an extra adjustment on
                     // their label.
                     if (Array.IndexOf<string>(GameRules.StatNames, statKeys[i]) >= AssemblyLoader.ccv(180736)){
                        rowLabels[i].__n05565904fe65aa6c49626e54(
                           new Vector2(
                              AssemblyLoader.ccv(180740), 
                              AssemblyLoader.ccv(180744)
                           )
                        );
                     }
                     rowIndex = rowIndex + AssemblyLoader.ccv(180748);
                  }
               }
            }
         }
         i += AssemblyLoader.ccv(180752);
      }
      // After the stat rows, rowIndex is bumped by an AssemblyLoader step when its remainder by an
      // AssemblyLoader divisor equals a given AssemblyLoader value. The blocks that follow start
      // from the adjusted slot.
      if (rowIndex % AssemblyLoader.ccv(180756) == AssemblyLoader.ccv(180760))rowIndex = rowIndex + AssemblyLoader.ccv(180764);
      // heightAdjust collects fontSize minus the used height of each wrapped block, and is added
      // to every later target Y. For example, a block 64 units tall in a 20-unit font lowers it by
      // 44.
      float heightAdjust = AssemblyLoader.ccv(180768);
      if (this.curveText){
         // The curve block reads both the curve entry and the level entry. The curve is cast with
         // "as CurveData" and the level converted with NullSettings.ToInt.
         if (values != null && values.ContainsKey(ScriptLoader.cda(7527))){
            CurveData curve = values[ScriptLoader.cda(7527)] as CurveData;
            int curveLevel = NullSettings.ToInt(values[ScriptLoader.cda(206263)]);
            int curveRank = curve.__nab897fbdedfa502b2d839b6a();
            string curveId = curve.__nef6cbd2161eaea7943ce8693();
            // The default description key is a fixed prefix plus the curve id. The id then selects
            // which curve values fill the format arguments, each read with
            // __n084fed08b978af4d7d196a74 at curveLevel and an AssemblyLoader index.
            string description = Localizer.GetInstance().__n8f11b05da785e43e713d0377(ScriptLoader.cda(207647) + curveId);
            this.curveText.__n0ce3940bebf2b22a5d2108ec(
               new Vector4(
                  AssemblyLoader.ccv(180772), 
                  AssemblyLoader.ccv(180776), 
                  -this.leftLabelOffset * AssemblyLoader.ccv(180780), 
                  AssemblyLoader.ccv(180784)
               )
            );
            this.curveText.word_wrap_ = (AssemblyLoader.ccv(180788) != 0);
            string[] descriptionArgs = new string[AssemblyLoader.ccv(180792)];
            if (curveId == ScriptLoader.cda(109689) || curveId == ScriptLoader.cda(109641) || curveId == ScriptLoader.cda(108715)){
               float ratio = curve.__n084fed08b978af4d7d196a74(curveLevel, AssemblyLoader.ccv(180796));
               string[] args = new string[AssemblyLoader.ccv(180800)];
               args[AssemblyLoader.ccv(180804)] = Mathf.Round(ratio * AssemblyLoader.ccv(180808)).ToString();
               descriptionArgs = args;
            }else 
            if (curveId == ScriptLoader.cda(108305) || curveId == ScriptLoader.cda(108296)){
               // This group scales its curve value by the stat stored under
               // ScriptLoader.cda(99614), which the record overload and two ApplyStatChanges
               // branches fill. An AssemblyLoader default is used when that entry is missing.
               float factor = AssemblyLoader.ccv(180812);
               if (values.ContainsKey(ScriptLoader.cda(99614))){
                  factor = NullSettings.ToFloat(values[ScriptLoader.cda(99614)]);
               }
               string[] args = new string[AssemblyLoader.ccv(180816)];
               args[AssemblyLoader.ccv(180820)] = Mathf.Round(
                  factor * curve.__n084fed08b978af4d7d196a74(curveLevel, AssemblyLoader.ccv(180824)) * AssemblyLoader.ccv(180828)
               ).ToString();
               descriptionArgs = args;
            }else 
            if (curveId == ScriptLoader.cda(100598) || curveId == ScriptLoader.cda(109837) || curveId == ScriptLoader.cda(109889) || curveId == ScriptLoader.cda(109945) || curveId == ScriptLoader.cda(111026)){
               // These ids pass a rounded minimum, a rounded maximum and a scaled third value; the
               // next id adds a fourth, percent argument.
               int minimum = (int)Mathf.Round(curve.__n084fed08b978af4d7d196a74(curveLevel, AssemblyLoader.ccv(180832)));
               int maximum = (int)Mathf.Round(curve.__n084fed08b978af4d7d196a74(curveLevel, AssemblyLoader.ccv(180836)));
               string[] args = new string[AssemblyLoader.ccv(180840)];
               args[AssemblyLoader.ccv(180844)] = minimum.ToString();
               args[AssemblyLoader.ccv(180848)] = maximum.ToString();
               args[AssemblyLoader.ccv(180852)] = Mathf.Round(curve.__n084fed08b978af4d7d196a74(curveLevel, AssemblyLoader.ccv(180856)) * AssemblyLoader.ccv(180860)).ToString();
               descriptionArgs = args;
            }else 
            if (curveId == ScriptLoader.cda(111114)){
               int minimum = (int)Mathf.Round(curve.__n084fed08b978af4d7d196a74(curveLevel, AssemblyLoader.ccv(180864)));
               int maximum = (int)Mathf.Round(curve.__n084fed08b978af4d7d196a74(curveLevel, AssemblyLoader.ccv(180868)));
               int percent = (int)Mathf.Round(curve.__n084fed08b978af4d7d196a74(curveLevel, AssemblyLoader.ccv(180872)) * AssemblyLoader.ccv(180876));
               string[] args = new string[AssemblyLoader.ccv(180880)];
               args[AssemblyLoader.ccv(180884)] = minimum.ToString();
               args[AssemblyLoader.ccv(180888)] = maximum.ToString();
               args[AssemblyLoader.ccv(180892)] = Mathf.Round(curve.__n084fed08b978af4d7d196a74(curveLevel, AssemblyLoader.ccv(180896)) * AssemblyLoader.ccv(180900)).ToString();
               args[AssemblyLoader.ccv(180904)] = percent.ToString();
               descriptionArgs = args;
            }else 
            if (curveId == ScriptLoader.cda(109997) || curveId == ScriptLoader.cda(110059) || curveId == ScriptLoader.cda(110243) || curveId == ScriptLoader.cda(110151) || curveId == ScriptLoader.cda(111530)){
               string[] args = new string[AssemblyLoader.ccv(180908)];
               int firstIndex = AssemblyLoader.ccv(180912);
               // In this group the first argument is formatted with a ScriptLoader.cda format
               // string instead of being rounded.
               float scaled = curve.__n084fed08b978af4d7d196a74(curveLevel, AssemblyLoader.ccv(180916)) * AssemblyLoader.ccv(180920);
               args[firstIndex] = scaled.ToString(ScriptLoader.cda(2513));
               args[AssemblyLoader.ccv(180924)] = Mathf.Round(curve.__n084fed08b978af4d7d196a74(curveLevel, AssemblyLoader.ccv(180928)) * AssemblyLoader.ccv(180932)).ToString();
               descriptionArgs = args;
            }else 
            if (curveId == ScriptLoader.cda(110415)){
               // This id replaces the description with a fixed key and passes an argument array
               // with no filled entries.
               descriptionArgs = new string[AssemblyLoader.ccv(180936)];
               description = Localizer.GetInstance().__n8f11b05da785e43e713d0377(ScriptLoader.cda(207672));
            }else 
            if (curveId == ScriptLoader.cda(164116)){
               // This id also swaps the description key, but still fills one rounded argument.
               description = Localizer.GetInstance().__n8f11b05da785e43e713d0377(ScriptLoader.cda(207727));
               string[] args = new string[AssemblyLoader.ccv(180940)];
               args[AssemblyLoader.ccv(180944)] = Mathf.Round(curve.__n084fed08b978af4d7d196a74(curveLevel, AssemblyLoader.ccv(180948)) * AssemblyLoader.ccv(180952)).ToString();
               descriptionArgs = args;
            }else 
            if (curveId == ScriptLoader.cda(111260)){
               string[] args = new string[AssemblyLoader.ccv(180956)];
               args[AssemblyLoader.ccv(180960)] = Mathf.Round(curve.__n084fed08b978af4d7d196a74(curveLevel, AssemblyLoader.ccv(180964)) * AssemblyLoader.ccv(180968)).ToString();
               args[AssemblyLoader.ccv(180972)] = Mathf.Round(curve.__n084fed08b978af4d7d196a74(curveLevel, AssemblyLoader.ccv(180976)) * AssemblyLoader.ccv(180980)).ToString();
               descriptionArgs = args;
            }else 
            if (curveId == ScriptLoader.cda(111292)){
               string[] args = new string[AssemblyLoader.ccv(180984)];
               args[AssemblyLoader.ccv(180988)] = Mathf.Round(curve.__n084fed08b978af4d7d196a74(curveLevel, AssemblyLoader.ccv(180992)) * AssemblyLoader.ccv(180996)).ToString();
               args[AssemblyLoader.ccv(181000)] = Mathf.Round(curve.__n084fed08b978af4d7d196a74(curveLevel, AssemblyLoader.ccv(181004)) * AssemblyLoader.ccv(181008)).ToString();
               descriptionArgs = args;
            }else 
            if (curveId == ScriptLoader.cda(111421)){
               string[] args = new string[AssemblyLoader.ccv(181012)];
               args[AssemblyLoader.ccv(181016)] = Mathf.Round(curve.__n084fed08b978af4d7d196a74(curveLevel, AssemblyLoader.ccv(181020)) * AssemblyLoader.ccv(181024)).ToString();
               args[AssemblyLoader.ccv(181028)] = Mathf.Round(curve.__n084fed08b978af4d7d196a74(curveLevel, AssemblyLoader.ccv(181032)) * AssemblyLoader.ccv(181036)).ToString();
               descriptionArgs = args;
            }else {
               // Ids not listed above get a single rounded argument.
               string[] args = new string[AssemblyLoader.ccv(181040)];
               args[AssemblyLoader.ccv(181044)] = Mathf.Round(curve.__n084fed08b978af4d7d196a74(curveLevel, AssemblyLoader.ccv(181048)) * AssemblyLoader.ccv(181052)).ToString();
               descriptionArgs = args;
            }
            // The final text is assembled as header, optional level line, description, separator
            // and rank, in that order. If the level format is null or empty, an error naming the
            // curve id is logged and the level line is left out.
            string curveLine = Localizer.GetInstance().__n8f11b05da785e43e713d0377(ScriptLoader.cda(207778));
            string levelFormat = Localizer.GetInstance().__n8f11b05da785e43e713d0377(ScriptLoader.cda(204491) + curve.__nef6cbd2161eaea7943ce8693());
            if (!string.IsNullOrEmpty(levelFormat)){
               string[] levelArgs = new string[AssemblyLoader.ccv(181056)];
               // The shown level is curveLevel plus an AssemblyLoader offset.
               levelArgs[AssemblyLoader.ccv(181060)] = (curveLevel + AssemblyLoader.ccv(181064)).ToString();
               curveLine = curveLine + (ScriptLoader.cda(207815) + string.Format(levelFormat, levelArgs) + ScriptLoader.cda(164142));
            }else {
               Debug.LogError(ScriptLoader.cda(204516) + curve.__nef6cbd2161eaea7943ce8693());
            }
            // string.Format runs only when the description contains the ScriptLoader.cda(134009)
            // marker. Otherwise the description is appended verbatim and descriptionArgs is
            // ignored.
            if (description.IndexOf(ScriptLoader.cda(134009)) >= AssemblyLoader.ccv(181068)){
               curveLine = curveLine + (ScriptLoader.cda(207822) + string.Format(description, descriptionArgs));
            }else {
               curveLine = curveLine + (ScriptLoader.cda(207822) + description);
            }
            string separatorText = ScriptLoader.cda(438);
            string rankFormat = Localizer.GetInstance().__n8f11b05da785e43e713d0377(ScriptLoader.cda(207827));
            string[] rankArgs = new string[AssemblyLoader.ccv(181072)];
            rankArgs[AssemblyLoader.ccv(181076)] = curveRank.ToString();
            curveLine = curveLine + (separatorText + string.Format(rankFormat, rankArgs));
            // The curve text is laid out at the next slot, then rowIndex moves by an
            // AssemblyLoader step and heightAdjust absorbs the wrapped height, as with the effect
            // lines.
            float targetY = this.GetRowY(rowIndex, rowOffset) + heightAdjust;
            float usedHeight = this.LayoutWrappedText(curveLine, this.curveText, targetY);
            rowIndex = rowIndex + AssemblyLoader.ccv(181080);
            heightAdjust = heightAdjust - usedHeight + this.curveText.GetFontSize();
            this.curveText.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(181084) != 0);
         }else 
         {
            this.curveText.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(181088) != 0);
         }
      }
      // Every extra effect widget has its flag set from an AssemblyLoader value on each render.
      // Only the widgets reused below get the second call.
      for (i = AssemblyLoader.ccv(181092); i < this.extraEffectTexts.Count; i = i + AssemblyLoader.ccv(181100)){
         this.extraEffectTexts[i].__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(181096) != 0);
      }
      if (this.effectText){
         // Effect lines come from BuildStatLines, and each is prefixed by a localized header and a
         // separator. The first goes into effectText, later ones into extraEffectTexts, and each
         // is wrapped at the next slot.
         if (effectTable != null){
            List<string> lines = BuildStatLines(effectTable);
            if (lines.Count > AssemblyLoader.ccv(181104)){
               i = AssemblyLoader.ccv(181108);
               while (i < lines.Count){
                  // Stops once the line index passes what extraEffectTexts can hold, so surplus
                  // lines are dropped rather than indexing past the end of the list.
                  if (i > AssemblyLoader.ccv(181112) && i - AssemblyLoader.ccv(181116) > this.extraEffectTexts.Count - AssemblyLoader.ccv(181120)){
                     break;
                  }
                  string line =
                  Localizer.GetInstance().__n8f11b05da785e43e713d0377(ScriptLoader.cda(207872)) + 
                  ScriptLoader.cda(207822) + 
                  lines[i];
                  JDynamicText target;
                  if (i == 0){
                     target = this.effectText;
                  }
                  else{
                     target = this.extraEffectTexts[i - AssemblyLoader.ccv(181124)];
                  }
                  target.__n0ce3940bebf2b22a5d2108ec(
                     new Vector4(
                        AssemblyLoader.ccv(181128), 
                        AssemblyLoader.ccv(181132), 
                        -this.leftLabelOffset * AssemblyLoader.ccv(181136), 
                        AssemblyLoader.ccv(181140)
                     )
                  );
                  // LayoutWrappedText sets the text again after measuring a sample, so the widget
                  // ends up holding this line.
                  target.SetText(line);
                  float targetY = this.GetRowY(rowIndex, rowOffset) + heightAdjust;
                  float usedHeight = this.LayoutWrappedText(line, target, targetY);
                  heightAdjust = heightAdjust - usedHeight + target.GetFontSize();
                  rowIndex = rowIndex + AssemblyLoader.ccv(181144);
                  target.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(181148) != 0);
                  i = i + AssemblyLoader.ccv(181152);
               }
            }else {
               this.effectText.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(181156) != 0);
            }
         }else {
            this.effectText.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(181160) != 0);
         }
      }
      // Late placement for panels that follow the rows targets the slot before the current
      // rowIndex plus heightAdjust, so it accounts for every wrapped block above it.
      if (this.perkPanel){
         if (perk != null && this.perkPanelFollowsRows){
            float panelY = this.GetRowY(rowIndex - AssemblyLoader.ccv(181164), AssemblyLoader.ccv(181168)) + heightAdjust;
            this.perkPanel.__n9883f0e5243f679c63323ba7(
               new Vector4(
                  AssemblyLoader.ccv(181172), 
                  AssemblyLoader.ccv(181176), 
                  this.leftLabelOffset, 
                  panelY - this.perkPanel.__nabaf3907d9d8ae0f0abff3e5().y
               )
            );
            this.perkPanel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(181180) != 0);
         }
      }
      // The scroll area is refreshed only after all content is placed, so its layout sees the
      // final positions, and its scroll value is reset on every render.
      if (this.scrollArea){
         this.scrollArea.UpdateLayout();
         this.scrollArea.SetScrollValue(AssemblyLoader.ccv(181184));
      }
   }
   /// <summary>
   /// Returns the height of the wrapped text and sets the label's w to y minus that height plus one
   /// fontSize. It first renders a ScriptLoader.cda sample and takes the line gap as rendered
   /// height minus font size; for example, 26 minus 20 gives 6. It then sets the real text, reads
   /// it back, splits it on a separator character and counts only lines longer than an
   /// AssemblyLoader length. The height is lineCount times fontSize plus (lineCount minus an
   /// AssemblyLoader value) times the gap.
   /// </summary>
   private float LayoutWrappedText (string text, JDynamicText label, float y){
      string sample = ScriptLoader.cda(207901);
      label.SetText(sample);
      float renderedHeight = label.GetRenderedSize().y;
      float fontSize = label.GetFontSize();
      float lineGap = renderedHeight - fontSize;
      label.SetText(text);
      // The text is read back rather than reusing the argument, so the line count depends on what
      // the label reports after SetText.
      string shownText = label.GetText();
      char[] separator = new char[AssemblyLoader.ccv(181188)];
      separator[AssemblyLoader.ccv(181192)] = ScriptLoader.cda(4)[AssemblyLoader.ccv(181196)];
      string[] lines = shownText.Split(separator);
      int lineCount = AssemblyLoader.ccv(181200);
      int index = AssemblyLoader.ccv(181204);
      for (; index < lines.Length; index += AssemblyLoader.ccv(181216)){
         if (lines[index] != null){
            if (lines[index].Length > AssemblyLoader.ccv(181208)){
               lineCount = lineCount + AssemblyLoader.ccv(181212);
            }
         }
      }
      float height = lineCount * fontSize + (lineCount - AssemblyLoader.ccv(181220)) * lineGap;
      label.__n9883f0e5243f679c63323ba7(
         new Vector4(
            AssemblyLoader.ccv(181224), 
            AssemblyLoader.ccv(181228), 
            this.leftLabelOffset, 
            y - height + fontSize
         )
      );
      return height;
   }
   /// <summary>
   /// Static, so it reads only the table, GameRules and the Localizer. Each getter is scaled by an
   /// AssemblyLoader factor and rounded with Mathf.Round, and a localized line is added only when
   /// the rounded integer exceeds its AssemblyLoader threshold. Lines come out in a fixed order:
   /// single-value bonuses, one line per qualifying party slot, more single-value bonuses, then the
   /// table's extra bonus array.
   /// </summary>
   public static List<string> BuildStatLines (SpawnTable table){
      List<string> lines = new List<string>();
      int bonus0 = (int)Mathf.Round(table.__nef6cbd2161eaea7943ce8693() * AssemblyLoader.ccv(181232));
      if (bonus0 > AssemblyLoader.ccv(181236)){
         string format = Localizer.GetInstance().__n8f11b05da785e43e713d0377(ScriptLoader.cda(207904));
         string[] args = new string[AssemblyLoader.ccv(181240)];
         args[AssemblyLoader.ccv(181244)] = bonus0.ToString();
         lines.Add(string.Format(format, args));
      }
      int bonus1 = (int)Mathf.Round(table.__n084fed08b978af4d7d196a74() * AssemblyLoader.ccv(181248));
      if (bonus1 > AssemblyLoader.ccv(181252)){
         string format = Localizer.GetInstance().__n8f11b05da785e43e713d0377(ScriptLoader.cda(207951));
         string[] args = new string[AssemblyLoader.ccv(181256)];
         args[AssemblyLoader.ccv(181260)] = bonus1.ToString();
         lines.Add(string.Format(format, args));
      }
      int bonus2 = (int)Mathf.Round(table.__nab897fbdedfa502b2d839b6a() * AssemblyLoader.ccv(181264));
      if (bonus2 > AssemblyLoader.ccv(181268)){
         string format = Localizer.GetInstance().__n8f11b05da785e43e713d0377(ScriptLoader.cda(207998));
         string[] args = new string[AssemblyLoader.ccv(181272)];
         args[AssemblyLoader.ccv(181276)] = bonus2.ToString();
         lines.Add(string.Format(format, args));
      }
      int bonus3 = (int)Mathf.Round(table.__ne52d9c508c502347344d8c07() * AssemblyLoader.ccv(181280));
      if (bonus3 > AssemblyLoader.ccv(181284)){
         string format = Localizer.GetInstance().__n8f11b05da785e43e713d0377(ScriptLoader.cda(208043));
         string[] args = new string[AssemblyLoader.ccv(181288)];
         args[AssemblyLoader.ccv(181292)] = bonus3.ToString();
         lines.Add(string.Format(format, args));
      }
      // These three query the table with the same key strings used for the icon rows in the
      // renderer.
      int bonus4 = (int)Mathf.Round(table.__n4d7b3ef7300acf70c892d832(ScriptLoader.cda(11504)) * AssemblyLoader.ccv(181296));
      if (bonus4 > AssemblyLoader.ccv(181300)){
         string format = Localizer.GetInstance().__n8f11b05da785e43e713d0377(ScriptLoader.cda(208106));
         string[] args = new string[AssemblyLoader.ccv(181304)];
         args[AssemblyLoader.ccv(181308)] = bonus4.ToString();
         lines.Add(string.Format(format, args));
      }
      int bonus5 = (int)Mathf.Round(table.__n4d7b3ef7300acf70c892d832(ScriptLoader.cda(11526)) * AssemblyLoader.ccv(181312));
      if (bonus5 > AssemblyLoader.ccv(181316)){
         string format = Localizer.GetInstance().__n8f11b05da785e43e713d0377(ScriptLoader.cda(208155));
         string[] args = new string[AssemblyLoader.ccv(181320)];
         args[AssemblyLoader.ccv(181324)] = bonus5.ToString();
         lines.Add(string.Format(format, args));
      }
      int bonus6 = (int)Mathf.Round(table.__n4d7b3ef7300acf70c892d832(ScriptLoader.cda(15633)) * AssemblyLoader.ccv(181328));
      if (bonus6 > AssemblyLoader.ccv(181332)){
         string format = Localizer.GetInstance().__n8f11b05da785e43e713d0377(ScriptLoader.cda(208204));
         string[] args = new string[AssemblyLoader.ccv(181336)];
         args[AssemblyLoader.ccv(181340)] = bonus6.ToString();
         lines.Add(string.Format(format, args));
      }
      int bonus7 = (int)Mathf.Round(table.__n1f18d650d205d71d934c3646() * AssemblyLoader.ccv(181344));
      if (bonus7 > AssemblyLoader.ccv(181348)){
         string format = Localizer.GetInstance().__n8f11b05da785e43e713d0377(ScriptLoader.cda(208255));
         string[] args = new string[AssemblyLoader.ccv(181352)];
         args[AssemblyLoader.ccv(181356)] = bonus7.ToString();
         lines.Add(string.Format(format, args));
      }
      // Each party slot is tested on the raw value before rounding, unlike the entries above. Its
      // line carries the rounded bonus and the slot index plus an AssemblyLoader offset.
      for (int index = AssemblyLoader.ccv(181360); index < GameRules.PartySize; index = index + AssemblyLoader.ccv(181396)){
         if (!(table.__n01ba4719c80b6fe911b091a7(index + AssemblyLoader.ccv(181364)) <= AssemblyLoader.ccv(181368))){
            int bonus = (int)Mathf.Round(table.__n01ba4719c80b6fe911b091a7(index + AssemblyLoader.ccv(181372)) * AssemblyLoader.ccv(181376));
            string format = Localizer.GetInstance().__n8f11b05da785e43e713d0377(ScriptLoader.cda(208322));
            string[] args = new string[AssemblyLoader.ccv(181380)];
            args[AssemblyLoader.ccv(181384)] = bonus.ToString();
            args[AssemblyLoader.ccv(181388)] = (index + AssemblyLoader.ccv(181392)).ToString();
            lines.Add(string.Format(format, args));
         }
      }
      int bonus8 = (int)Mathf.Round(table.__nffe679bb831c95b67dc17819() * AssemblyLoader.ccv(181400));
      if (bonus8 > AssemblyLoader.ccv(181404)){
         string format = Localizer.GetInstance().__n8f11b05da785e43e713d0377(ScriptLoader.cda(208385));
         string[] args = new string[AssemblyLoader.ccv(181408)];
         args[AssemblyLoader.ccv(181412)] = bonus8.ToString();
         lines.Add(string.Format(format, args));
      }
      int bonus9 = (int)Mathf.Round(table.__n2f0fd1e89b8de1d57292742e() * AssemblyLoader.ccv(181416));
      if (bonus9 > AssemblyLoader.ccv(181420)){
         string format = Localizer.GetInstance().__n8f11b05da785e43e713d0377(ScriptLoader.cda(208448));
         string[] args = new string[AssemblyLoader.ccv(181424)];
         args[AssemblyLoader.ccv(181428)] = bonus9.ToString();
         lines.Add(string.Format(format, args));
      }
      int bonus10 = (int)Mathf.Round(table.__nbeead77994cf573341ec17b5() * AssemblyLoader.ccv(181432));
      if (bonus10 > AssemblyLoader.ccv(181436)){
         string format = Localizer.GetInstance().__n8f11b05da785e43e713d0377(ScriptLoader.cda(208503));
         string[] args = new string[AssemblyLoader.ccv(181440)];
         args[AssemblyLoader.ccv(181444)] = bonus10.ToString();
         lines.Add(string.Format(format, args));
      }
      int bonus11 = (int)Mathf.Round(table.__n8f11b05da785e43e713d0377() * AssemblyLoader.ccv(181448));
      if (bonus11 > AssemblyLoader.ccv(181452)){
         string format = Localizer.GetInstance().__n8f11b05da785e43e713d0377(ScriptLoader.cda(208570));
         string[] args = new string[AssemblyLoader.ccv(181456)];
         args[AssemblyLoader.ccv(181460)] = bonus11.ToString();
         lines.Add(string.Format(format, args));
      }
      int bonus12 = (int)Mathf.Round(table.__n68aa2e2ee5dff96e3355e6c7() * AssemblyLoader.ccv(181464));
      if (bonus12 > AssemblyLoader.ccv(181468)){
         string format = Localizer.GetInstance().__n8f11b05da785e43e713d0377(ScriptLoader.cda(208629));
         string[] args = new string[AssemblyLoader.ccv(181472)];
         args[AssemblyLoader.ccv(181476)] = bonus12.ToString();
         lines.Add(string.Format(format, args));
      }
      int bonus13 = (int)Mathf.Round(table.__ne7cf46a078fed4fafd0b5e3a() * AssemblyLoader.ccv(181480));
      if (bonus13 > AssemblyLoader.ccv(181484)){
         string format = Localizer.GetInstance().__n8f11b05da785e43e713d0377(ScriptLoader.cda(208690));
         string[] args = new string[AssemblyLoader.ccv(181488)];
         args[AssemblyLoader.ccv(181492)] = bonus13.ToString();
         lines.Add(string.Format(format, args));
      }
      // The extra bonuses are ObscuredFloat values, and the explicit float cast yields the plain
      // number. A null array adds no lines.
      ObscuredFloat[] extraBonuses = table.__nf299791cddd3d6664f667084();
      if (extraBonuses != null){
         for (int index = AssemblyLoader.ccv(181496); index < extraBonuses.Length; index = index + AssemblyLoader.ccv(181516)){
            if (!(UnityBuiltins.parseFloat((float)extraBonuses[index]) <= AssemblyLoader.ccv(181500))){
               int bonus = (int)Mathf.Round(
                  UnityBuiltins.parseFloat((float)extraBonuses[index]) * AssemblyLoader.ccv(181504)
               );
               string format = Localizer.GetInstance().__n8f11b05da785e43e713d0377(ScriptLoader.cda(208749));
               string[] args = new string[AssemblyLoader.ccv(181508)];
               args[AssemblyLoader.ccv(181512)] = bonus.ToString();
               lines.Add(string.Format(format, args));
            }
         }
      }
      return lines;
   }
   /// <summary>
   /// Places one row. The label and the value share the Y from GetRowY, and both take the left
   /// column offsets when the row modulo an AssemblyLoader divisor is zero, the right ones
   /// otherwise. A null value places only the label.
   /// </summary>
   private void PlaceRow (int row, JObject label, JObject value, float offset){
      Vector4 position = new Vector4(
         AssemblyLoader.ccv(181520), 
         AssemblyLoader.ccv(181524), 
         AssemblyLoader.ccv(181528), 
         AssemblyLoader.ccv(181532)
      );
      if (row % AssemblyLoader.ccv(181536) == 0){
         position.z = this.leftLabelOffset;
      }else {
         position.z = this.rightLabelOffset;
      }
      position.w = this.GetRowY(row, offset);
      label.__n9883f0e5243f679c63323ba7(position);
      label.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(181540) != 0);
      if (value == null){
         return;
      }
      position = new Vector4(
         AssemblyLoader.ccv(181544), 
         AssemblyLoader.ccv(181548), 
         AssemblyLoader.ccv(181552), 
         AssemblyLoader.ccv(181556)
      );
      if (row % AssemblyLoader.ccv(181560) == 0){
         position.z = this.leftValueOffset;
      }else {
         position.z = this.rightValueOffset;
      }
      position.w = this.GetRowY(row, offset);
      value.__n9883f0e5243f679c63323ba7(position);
      value.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(181564) != 0);
   }
   /// <summary>
   /// Rows with the same floored quotient by the AssemblyLoader divisor share a Y. For example,
   /// with topY 500, rowHeight 30 and offset 0, a row whose quotient floors to 2 lands at 440.
   /// </summary>
   private float GetRowY (int row, float offset){
      return this.topY - Mathf.Floor(row / AssemblyLoader.ccv(181568)) * this.rowHeight - offset;
   }
}
