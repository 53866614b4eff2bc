/*
 * Holds a group's speed-dial numbers in a list that the page queries and edits, then reads back as
 * a new array.
 */
using System.Collections.Generic;

namespace ZenvaRex
{
    /// <summary>
    /// A group's member list (speed-dial numbers) while the phone book page edits it.
    /// </summary>
    public class FaxPhoneBookGroup
    {
        private List<int> _entries;

        public FaxPhoneBookGroup( int[] entries )
        {
            // A null array gives an empty group. The array is copied, so edits here never touch
            // the caller's array, and any duplicates in it are kept.
            _entries = new List<int>( entries ?? new int[0] );
        }

        public bool IsEntryInGroup( int entry )
        {
            return _entries.Contains( entry );
        }

        public void RemoveEntryFromGroup( int entry )
        {
            // Removes only the first match, and does nothing when the number is absent.
            _entries.Remove( entry );
        }

        public void AddEntryToGroup( int entry )
        {
            // Skips a number already present, so adding never creates a duplicate.
            if ( !_entries.Contains( entry ) )
            {
                _entries.Add( entry );
            }
        }

        public bool IsGroupEmpty()
        {
            return _entries.Count == 0;
        }

        public int[] GetGroupEntriesIntArray()
        {
            return _entries.ToArray();
        }
    }
}
