/*
 * Holds a set of UTF-16 chars backed by a HashSet, plus a min/max struct used to fill it from
 * ranges. The constructors fill the set from nothing, from almost the whole 16-bit range, from one
 * or several inclusive intervals, or from a list. After construction, Add and ExtendWith only grow
 * the set; there is no way to remove a char.
 */
using System;
using System.Collections.Generic;

namespace EvroLia.CharacterSetTools
{
    public struct CodeInterval
    {
        public char Min;
        public char Max;

        public CodeInterval(char min, char max)
        {
            this.Min = min;
            this.Max = max;
        }
    }
    
    [Serializable]
    public class CharacterSet
    {
        private HashSet<char> _characterHashSet;

        /// <summary>
        /// With empty set to false, the loop adds every code from 0 up to 0xFFFE; the bound is
        /// exclusive, so 0xFFFF itself is not added and Count is 65535.
        /// </summary>
        public CharacterSet(bool empty)
        {
            _characterHashSet = new HashSet<char>();

            if (!empty)
            {
                for (char c = (char)0; c < (char)ushort.MaxValue; c++)
                {
                    _characterHashSet.Add(c);
                }
            }
        }

        public CharacterSet(char min, char max)
        {
            _characterHashSet = new HashSet<char>();
            for (int c = min; c <= max; c++)
            {
                _characterHashSet.Add((char)c);
            }
        }

        public CharacterSet(CodeInterval interval)
        {
            _characterHashSet = new HashSet<char>();
            for (int c = interval.Min; c <= interval.Max; c++)
            {
                _characterHashSet.Add((char)c);
            }
        }

        /// <summary>
        /// Overlapping intervals are harmless because the hash set ignores duplicates.
        /// </summary>
        public CharacterSet(List<CodeInterval> intervals)
        {
            _characterHashSet = new HashSet<char>();           
                                              
            foreach (CodeInterval interval in intervals)
            {
                for (int c = interval.Min; c <= interval.Max; c++)
                {
                    _characterHashSet.Add((char)c);
                }
            }
        }
        

        public CharacterSet(List<char> characterSet)
        {
            _characterHashSet = new HashSet<char>();
            foreach (char c in characterSet)
            {
                _characterHashSet.Add(c);
            }
        }

        public int Count
        {
            get { return this._characterHashSet.Count; }
        }

        public void Add(char character)
        {
            this._characterHashSet.Add(character);
        }

        public bool Contains(char character)
        {
            return this._characterHashSet.Contains(character);
        }

        /// <summary>
        /// Yields the chars in the hash set's enumeration order, which is not guaranteed to be
        /// sorted.
        /// </summary>
        public System.Collections.IEnumerable CharSetIterator()
        {
            foreach ( char character in _characterHashSet)
            {
                yield return character;
            }
        }

        public void ExtendWith(CharacterSet other)
        { 
            foreach (var item in other._characterHashSet)
            {
                _characterHashSet.Add(item);
            }
        }


    }
}
