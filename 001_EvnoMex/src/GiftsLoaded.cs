/*
 * Callback type receiving a Gift list, resolved through using static MinoVo.Social.Inbox.
 */
using System.Collections.Generic;
using static MinoVo.Social.Inbox;

public delegate void GiftsLoaded(List<Gift> gifts);
