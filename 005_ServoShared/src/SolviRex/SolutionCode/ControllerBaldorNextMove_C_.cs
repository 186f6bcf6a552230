using System.Windows.Forms;
using StringFunctions;

namespace SolviRex
{
    public class ControllerBaldorNextMove
        :ControllerBase
    {
        public ControllerBaldorNextMove()
            :base()
        {
        }
    }
 
}
