// Part of the device stand-in: a device object whose write names only some of its entries.
namespace Com.HP.HPXML.PLSXML
{
    public interface IMergeableElements
    {
        /// <summary>The stored object (null when none) with this object's entries written into it.</summary>
        object MergeInto(object stored);
    }
}
