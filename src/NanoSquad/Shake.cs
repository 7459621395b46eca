/*
 * Holds global screen-shake state. Callers set isShake, and each shakeIt call while it is set
 * picks a random offset from -30 to 29 on both axes. After 30 such calls it clears the flag,
 * resets the counter and zeroes the offset.
 */
using System;
using Microsoft.Xna.Framework;

namespace NanoSquad
{
   static class Shake
    {
       public static bool isShake = false;
       static int shakeCounter = 0;
       public static Vector2 shakeAmount = new Vector2(0,0);
       static Random myRandom = new Random();

       public static void shakeIt()
       {
           if (isShake)
           {

               if (shakeCounter < 30)
               {
                   shakeAmount = (new Vector2((float)myRandom.Next(-30, 30), (float)myRandom.Next(-30, 30)));
                   shakeCounter++;
               }
               else
               {
                   isShake = false;
                   shakeCounter = 0;
                   shakeAmount = new Vector2(0, 0);
               }

           }
       }
    }
}
