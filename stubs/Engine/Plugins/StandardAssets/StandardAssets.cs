// Stand-in for Unity's standard-asset scripts the game toggles: the first-person controller pieces
// (CharacterMotor, FPSInputController, MouseLook) and the image effects (Bloom, Blur,
// ColorCorrectionCurves). Components only: nothing renders here.
using UnityEngine;

public class CharacterMotor : MonoBehaviour { }
public class FPSInputController : MonoBehaviour { }
public class MouseLook : MonoBehaviour { }
public class Bloom : MonoBehaviour { }
public class Blur : MonoBehaviour { }
public class ColorCorrectionCurves : MonoBehaviour { }
