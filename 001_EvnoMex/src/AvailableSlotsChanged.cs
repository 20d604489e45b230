/**
 * Callback for when the available slots for in app purchase actions change
 */
public delegate void AvailableSlotsChanged();
