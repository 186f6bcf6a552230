/*
 * Holds a named six-value pose, a position X, Y, Z and orientation Roll, Pitch, Yaw, as public
 * serializable fields that callers read and write directly.
 */
namespace SolviRex
{
    [System.Serializable]
    public class Frame
    {
        public string Name;
        public double X;
        public double Y;
        public double Z;
        public double Roll;
        public double Pitch;
        public double Yaw;

        public Frame(string InitName, double InitX, double InitY, double InitZ, double InitRoll, double InitPitch, double InitYaw)
        {
            Name = InitName;
            X = InitX;
            Y = InitY;
            Z = InitZ;
            Roll = InitRoll;
            Pitch = InitPitch;
            Yaw = InitYaw;
        }


        /// <summary>
        /// Overwrites the name and all six coordinates together, so a reused Frame carries nothing
        /// over from its previous pose.
        /// </summary>
        public void Set(string NewName, double NewX, double NewY, double NewZ, double NewRoll, double NewPitch, double NewYaw)
        {
            Name = NewName;
            X = NewX;
            Y = NewY;
            Z = NewZ;
            Roll = NewRoll;
            Pitch = NewPitch;
            Yaw = NewYaw;
        }
    }
}
