/*
 * Starts gamepad vibration on one of four controllers and turns it off once that controller's
 * timer reports it has expired. vibrate sets the motor speeds through GamePad.SetVibration, then
 * loads and starts the matching timer. updateRumblers must be called repeatedly for the motors to
 * be stopped, because the shown code zeroes them only there. Each controller index from 0 to 3 has
 * its own timer, so rumbles on different pads run independently.
 */
namespace Saucers
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Input;

    class Rumbler
    {
        /// <summary>
        /// There is one timer per controller slot, numbered like the controller argument to
        /// vibrate: timer 0 belongs to PlayerIndex.One, timer 1 to PlayerIndex.Two, and so on.
        /// </summary>
        private Timer rumbleTimer0 = new Timer("Rumble Timer 0");
        private Timer rumbleTimer1 = new Timer("Rumble Timer 1");
        private Timer rumbleTimer2 = new Timer("Rumble Timer 2");
        private Timer rumbleTimer3 = new Timer("Rumble Timer 3");

        public Rumbler()
        {
            commoninit(this);
        }

        /// <summary>
        /// Set the controller to vibrate for the specified amount of time at the given rate
        /// </summary>
        /// <param name="controller">Which controller (0-3)</param>
        /// <param name="time">Length of the vibration</param>
        /// <param name="leftMotor">Motor on the left</param>
        /// <param name="rightMotor">Motor on the right</param>
        /// <param name="controlFlag">Controller is operational</param>
        public void vibrate(int controller, float time, float leftMotor, float rightMotor, bool controlFlag)
        {
            // When controlFlag is false the call does nothing, so no motor is set and no timer is
            // started.
            if (controlFlag)
            {
                // A new call for the same controller replaces its motor speeds and sets that
                // timer's SecondsUntilExpire and calls Start again, so the latest call sets the
                // duration.
                switch (controller)
                {
                    case 0:
                        GamePad.SetVibration(PlayerIndex.One, leftMotor, rightMotor);
                        rumbleTimer0.SecondsUntilExpire = time;
                        rumbleTimer0.Start();
                        break;
                    case 1:
                        GamePad.SetVibration(PlayerIndex.Two, leftMotor, rightMotor);
                        rumbleTimer1.SecondsUntilExpire = time;
                        rumbleTimer1.Start();
                        break;
                    case 2:
                        GamePad.SetVibration(PlayerIndex.Three, leftMotor, rightMotor);
                        rumbleTimer2.SecondsUntilExpire = time;
                        rumbleTimer2.Start();
                        break;
                    case 3:
                        GamePad.SetVibration(PlayerIndex.Four, leftMotor, rightMotor);
                        rumbleTimer3.SecondsUntilExpire = time;
                        rumbleTimer3.Start();
                        break;
                    // Controller indexes outside 0 to 3 are ignored without any error.
                    default:
                        break;
                }
            }         
        }

        /// <summary>
        /// Check the timers and turn off the rumble when time is up
        /// </summary>
        public void updateRumblers()
        {
            // Each pad is checked separately, so several can be shut off in one call; an expired
            // one has both motors set to 0 and its timer stopped.
            if (rumbleTimer0.Expired)
            {
                GamePad.SetVibration(PlayerIndex.One, 0, 0);
                rumbleTimer0.Stop();
            }
            if (rumbleTimer1.Expired)
            {
                GamePad.SetVibration(PlayerIndex.Two, 0, 0);
                rumbleTimer1.Stop();
            }
            if (rumbleTimer2.Expired)
            {
                GamePad.SetVibration(PlayerIndex.Three, 0, 0);
                rumbleTimer2.Stop();
            }
            if (rumbleTimer3.Expired)
            {
                GamePad.SetVibration(PlayerIndex.Four, 0, 0);
                rumbleTimer3.Stop();
            }
        }

        private void commoninit(Rumbler rumbler)
        {
        }
    }
}
