/*
 * Minimal read-write item shape with an id, a name and a thumbnail.
 */
namespace PBConfig
{
    public interface IItem
    {
        string Uid { get; set; }
        string Name { get; set; }
        string Thumbnail { get; set; }
    }
}
