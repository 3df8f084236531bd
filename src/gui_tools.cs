/*
 * Declares an empty gui_tools class in the TorsaVo namespace.
 */
using System.Windows.Forms;

namespace TorsaVo
{
    class gui_tools
    {
    
    }
}
