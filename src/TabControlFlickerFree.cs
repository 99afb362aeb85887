/*
 * A TabControl subclass whose empty constructor adds no behaviour of its own.
 */
using System.Windows.Forms;

namespace ZalviRa
{
    public sealed class TabControlFlickerFree : TabControl
    {
        public TabControlFlickerFree()
        {
        }
    }
}
