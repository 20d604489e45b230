/*
 * A window controller that adds nothing to WindowController.
 */
using UnityEngine;
using PBConfig;

public class IAPController : WindowController {}
