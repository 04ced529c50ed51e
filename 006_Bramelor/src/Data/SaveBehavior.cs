/*
 * Whether saving happens before the holder, after the holder, or never.
 */
namespace Bramelor.Data
{
    internal enum SaveBehavior
    {
        BeforeHolder = 0,
        AfterHolder = 1,
        Never = 2
    }
}
