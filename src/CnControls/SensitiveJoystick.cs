/*
 * After each base drag, reshapes both joystick axes through an editable curve, keeping each sign
 * and remapping only the magnitude.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace CnControls
{
    public class SensitiveJoystick : SimpleJoystick
    {
        /// <summary>
        /// The default curve runs straight from (0,0) to (1,1) with slope 1, so output equals input
        /// until it is edited.
        /// </summary>
        public AnimationCurve SensitivityCurve = new AnimationCurve( new Keyframe[2] { new Keyframe ( 0f, 0f, 1f, 1f ), new Keyframe( 1f, 1f, 1f, 1f) } );
        
        public override void OnDrag( PointerEventData eventData )
        {
            base.OnDrag( eventData );
            float valueX = HorizintalAxis.Value;
            float valueY = VerticalAxis.Value;
            float signX = Mathf.Sign( valueX ); 
            float SignY = Mathf.Sign( valueY );
            // For example, -0.5 gives sign -1, evaluates the curve at 0.5, and becomes minus that
            // result; a zero value gives sign 1 and the curve's value at 0.
            HorizintalAxis.Value = signX * SensitivityCurve.Evaluate( signX * valueX );
            VerticalAxis.Value = SignY * SensitivityCurve.Evaluate( SignY * valueY );
        }
    }
}
