/*
 * Stores a serializable named pose with an integer Type tag, made of X, Y, Z position and Roll,
 * Pitch, Yaw values. Points are built with or without a name and overwritten whole by Set. Add
 * shifts a point in place by adding offsets rather than replacing values.
 */
using System;

namespace SolviRex
{
    [Serializable]
    public class TeachPoint
    {
        public string Name;
        public int Type;
        public double X;
        public double Y;
        public double Z;
        public double Roll;
        public double Pitch;
        public double Yaw;

        /// <summary>
        /// Without a name argument the point is called "Unnamed", so this constructor never leaves
        /// Name null.
        /// </summary>
        public TeachPoint(int InitType, double InitX, double InitY, double InitZ, double InitRoll, double InitPitch, double InitYaw)
        {
            Name = "Unnamed";
            Type = InitType;
            X = InitX;
            Y = InitY;
            Z = InitZ;
            Roll = InitRoll;
            Pitch = InitPitch;
            Yaw = InitYaw;
        }


        public TeachPoint(string InitName, int InitType, double InitX, double InitY, double InitZ, double InitRoll, double InitPitch, double InitYaw)
        {
            Name = InitName;
            Type = InitType;
            X = InitX;
            Y = InitY;
            Z = InitZ;
            Roll = InitRoll;
            Pitch = InitPitch;
            Yaw = InitYaw;
        }


        public void Set(string NewName, int NewType, double NewX, double NewY, double NewZ, double NewRoll, double NewPitch, double NewYaw)
        {
            Name = NewName;
            Type = NewType;
            X = NewX;
            Y = NewY;
            Z = NewZ;
            Roll = NewRoll;
            Pitch = NewPitch;
            Yaw = NewYaw;
        }


        /// <summary>
        /// Offsets accumulate: a point at X = 10 sits at X = 15 after Add(2, ...) and then Add(3,
        /// ...). Name and Type are unchanged.
        /// </summary>
        public void Add(double NewX, double NewY, double NewZ, double NewRoll, double NewPitch, double NewYaw)
        {
            X += NewX;
            Y += NewY;
            Z += NewZ;
            Roll += NewRoll;
            Pitch += NewPitch;
            Yaw += NewYaw;

        }
    }
}
