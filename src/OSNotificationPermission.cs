// ReSharper disable InconsistentNaming
// ReSharper disable CheckNamespace

using UnityEngine;

/// <summary>
/// NotDetermined is the default value of this enum.
/// </summary>
public enum OSNotificationPermission {
    NotDetermined,
    Authorized,
    Denied
}
