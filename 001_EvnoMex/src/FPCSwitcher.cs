/*
 * Chooses, once in Awake, between the path-following touch camera and a first-person debug
 * controller, based on switchToDebugFPS. It enables one group of components and disables the
 * other. Every component it looks up must be present on this object or its children, because each
 * one is used without a null check.
 */
using UnityEngine;
using RalraNia;

public class FPCSwitcher : MonoBehaviour {
    
    public bool switchToDebugFPS = false;

    private FollowPath followPathComponent;
    private CameraController cameraControllerComponent;
    private TakeShot takeShotComponent;
    private MouseLook[] mouseLookComponents;
    private CharacterMotor characterMotorComponent;
    private FPSInputController fpsInputControllerComponent;

    private void Awake() {
        followPathComponent = GetComponent<FollowPath>();
        cameraControllerComponent = GetComponentInChildren<CameraController>();
        takeShotComponent = GetComponentInChildren<TakeShot>();
        mouseLookComponents = GetComponentsInChildren<MouseLook>();
        characterMotorComponent = GetComponentInChildren<CharacterMotor>();
        fpsInputControllerComponent = GetComponentInChildren<FPSInputController>();

		if (switchToDebugFPS) {
			// Touch input in the editor is switched off on the camera controller as well as the
			// controller being disabled.
			cameraControllerComponent.useTouchOnEditor = false;
		}

        followPathComponent.enabled = !switchToDebugFPS;
        cameraControllerComponent.enabled = !switchToDebugFPS;
        takeShotComponent.enabled = !switchToDebugFPS;
        
        // Every MouseLook found in the children is switched, not just the first one.
        foreach (MouseLook m in mouseLookComponents) {
            m.enabled = switchToDebugFPS;
        }
        characterMotorComponent.enabled = switchToDebugFPS;
        fpsInputControllerComponent.enabled = switchToDebugFPS;
    }
}
