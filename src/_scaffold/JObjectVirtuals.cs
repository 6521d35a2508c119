// TRIAL SCAFFOLD ONLY (never merged to main): an empty stand-in so that the other files' errors show. Delete this file when the real type is written.
using System.Collections.Generic;
public partial class JObject {
public virtual void ApplyLayout(){} public virtual void BindChildren(){} public virtual void BindControls(){} public virtual void BuildLayout(){} public virtual void Close(){}
public virtual DFCutScenes GetCutScenes(){return null;} public virtual DFGame GetGame(){return null;} public virtual string GetLabel(){return null;}
public virtual void HandleAction(string s){} public virtual void InitializeSprites(){} public virtual void InitializeViews(){} public virtual bool IsOpen(){return false;}
public virtual void Populate(Dictionary<string,object> d){} public virtual void Refresh(string s){} public virtual void ReleaseResources(){} public virtual void ResetAll(){}
public virtual void ResetState(){} public virtual void SetBoardMaster(DFBoardMaster b){} public virtual void SetLobby(DFLobbyMaster l){} public virtual void SetLobbyMaster(DFLobbyMaster l){}
public virtual void SetLocked(bool b){} public virtual void SetOverlayVisible(bool b){} public virtual void Show(){} public virtual void Tick(){} public virtual void Tick(float f){} public virtual void SetGame(DFGame g){}
}
