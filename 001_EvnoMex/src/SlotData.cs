/*
 * Holds the display and lookup fields for one slot, with a public parameterless constructor.
 */
using System.Collections.Generic;

public class SlotData
{
    public string title;
    public string thumbnail;
    public List<string> icons;
    public string collectionUid;
    public int slotIdx;
    public string animalUid;
    
    public SlotData()
    {

    }
}
