/*
 * Holds one record as a mutable struct: an int key and priority, three flags, six float measures
 * and two strings.
 */
namespace Samples
{
    struct SampleRecord
    {
        public int Key;
        public bool IsFlagged;
        public int Priority;
        public bool IsPinned;
        public bool IsHidden;
        public float Width;
        public float Height;
        public float Opacity;
        public float Depth;
        public float Speed;
        public float Angle;
        /// <summary>
        /// In a default instance both strings are null, so check them before use.
        /// </summary>
        public string Title;
        public string Note;
    }
}
