/*
 * Holds three string values, Pos, Value and Depth, for one deco column. Each is a settable
 * property with no conversion, checks or defaults beyond null.
 */
namespace Selmerix.DiveTables.PocketPC
{
    public class DecoColumn
    {
        private string m_pos;
        private string m_value;
        private string m_depth;
        
        public DecoColumn()
        {
        }

        public string Pos
        {
            get { return m_pos; }
            set { m_pos = value; }
        }
        public string Value
        {
            get { return m_value; }
            set { m_value = value; }
        }
        public string Depth
        {
            get { return m_depth; }
            set { m_depth = value; }
        }
    }
}
