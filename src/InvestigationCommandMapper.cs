/*
 * Declares the delegate signatures used for input, light, movement, timer and rotation-permission
 * callbacks.
 */
using UnityEngine;

public delegate void InputRotateUpdate(float _x);

public delegate void LightSwitch(bool _on);

public delegate void PlayerMove();
public delegate void PlayerStop();


public delegate void TimeIsUP();

public delegate void PermissionRotate(bool _permission);

public delegate void UpdateHundler();
