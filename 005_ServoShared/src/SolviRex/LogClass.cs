/*
 * Keeps a fixed 25-line scrolling message log, with the newest in the last slot, and sets Updated
 * to 1 on each change.
 */
using System;

namespace SolviRex
{
    public class LogClass
    {
        public int Updated;
        public string[] Msg = new string[25];

 
        public LogClass()
        {
            Updated = 1;

            for (int i = 0; i < 25; i++)
            {
                Msg[i] = "";
            }
        }

        public void Update(string NewMsg)
        {
            // Shifts entries up one slot, dropping Msg[0], and writes the time-stamped message
            // into Msg[24].
            for (int i = 0; i < 24; i++)
            {
                Msg[i] = Msg[i + 1];
            }

            Msg[24] = DateTime.Now.ToLongTimeString() + " " + NewMsg;
            Updated = 1;
        }

        public void Clear()
        {
            for (int i = 0; i < 25; i++)
                Msg[i] = "";
            Updated = 1;
        }
    }
}
