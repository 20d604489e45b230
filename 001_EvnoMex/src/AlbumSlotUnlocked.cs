/// <summary>
/// Callback type taking exhibit uid, animal uid and slot index.
/// </summary>
public delegate void AlbumSlotUnlocked(string exhibitUid, string animalUid, int slotIdx);
