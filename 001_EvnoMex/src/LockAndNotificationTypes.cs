/*
 * Enumerates the kinds of lock requirement, the kinds of lock target, and the notification kinds
 * for construction, collection, retention and daily snap reminders.
 */
using UnityEngine;
using PBGame;

public enum LockItemType
{
    Player,
    Museum,
    PicsPerRegion,
    TotalPics,
    Building,
    BuildingLevel,
    BuildingsType,
    TotalScore,
    Predicate,
    TotalMasterySlots,
    MasterySlotsExhibit,
    TotalMasteryLevel,
    KeysRequired
}

/// <summary>
/// Building appears both as a LockItemType requirement and as a LockTargetType target, but the two
/// are separate enums with their own numbering.
/// </summary>
public enum LockTargetType
{
    Building,
    MiniLevel,
    Camera,
    AlbumSlot,
    LevelItem,
    Island
}

public enum NotificationType
{
    CONSTRUCTION,
    UPGRADE,
    COLLECT,
    TICKETS_READY,
    EXPLORER_BACK,
    CAMERA_READY,
    RETENTION_D1,
    RETENTION_D3,
    RETENTION_D7,
    GENERIC,
    DAILY_SNAP_D3,
    DAILY_SNAP_D6,
    DAILY_SNAP_D9,
    DAILY_SNAP_REMINDER
}
