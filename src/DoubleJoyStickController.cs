/*
 * Each frame, two on-screen joysticks are turned into ShipController commands. The turret stick
 * turns the turret when its force exceeds 30 and its horizontal tilt passes ±30. The tank stick
 * idles the tank below force 20; otherwise every axis past its threshold issues its own move, so a
 * diagonal can call two moves in one frame.
 */
using UnityEngine;

public class DoubleJoyStickController : MonoBehaviour
{
    private const float touchForce = 20f;
    private const float touchX = 60f;
    private const float touchY = 50f;
    private const float touchForceTurret = 30f;
    private const float touchXTurret = 30f;

    public UMJDemo_Joystick TankControlJoyStick;
    public UMJDemo_Joystick TurretControlJoyStick;

    public ShipController Tank;

	void Update()
    {

        if (TurretControlJoyStick.JSK_TouchForce > touchForceTurret)
        {
            if(TurretControlJoyStick.JSK_Direction.x > touchXTurret)
            {
                Tank.turnTurretRight();
            }
            else if (TurretControlJoyStick.JSK_Direction.x < -touchXTurret)
            {
                Tank.turnTurretLeft();
            }
        }


        // Below this force only setIdle is called, whatever the stick direction.
        if(TankControlJoyStick.JSK_TouchForce < touchForce)
        {
            Tank.setIdle();
        }
        else
        {
            if (TankControlJoyStick.JSK_Direction.y > touchY)
            {
                Tank.moveForward();
            }
            if (TankControlJoyStick.JSK_Direction.y < -touchY)
            {
                Tank.moveBackward();
            }
            if (TankControlJoyStick.JSK_Direction.x > touchX)
            {
                Tank.moveRight();
            }
            if (TankControlJoyStick.JSK_Direction.x < -touchX)
            {
                Tank.moveLeft();
            }
        }
    }
}
