// TRIAL SCAFFOLD ONLY (never merged to main): an empty stand-in so that the other files' errors show. Delete this file when the real type is written.
public class DFCanvasPool : JObject {}
