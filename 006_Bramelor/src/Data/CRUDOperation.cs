/*
 * Names the kinds of data operation, from creating an object to loading lists.
 */
namespace Bramelor.Data
{
    public enum CRUDOperation
    {
        Create = 0,
        Update = 1,
        Insert = 2,
        Delete = 3,
        Load = 4,
        Lock = 5,
        LoadList = 6
    }
}
