/*
 * Declares a controller type that adds no members to ControllerBase.
 */
using System.Windows.Forms;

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
