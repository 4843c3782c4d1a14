/*
 * Holds one integer count that callers read and overwrite directly.
 */
namespace IxreTro
{
    public class Monkey
    {
        private int count;
        public int Count
        {
            get { return count; }
            set { count = value; }
        }
    }
}
