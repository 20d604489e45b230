/*
 * Plain inbox entry; when built from Facebook requests, Timestamp holds seconds since 1970 and
 * Data holds the sender's name and id.
 */
using System;
using System.Collections.Generic;
using PBGame;
using MinoVo;
public class InboxItem {
    public string Id;
    public InboxType Type;
    public string Title;
    public string Message;
    public int Timestamp;
    public Dictionary<string, object> Data;

    public InboxItem() {

    }
}
