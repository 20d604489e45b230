/*
 * Lets TouchScript treat a touch over a Unity UI element as a hit on this layer. It does so by
 * raycasting the touch position through the current EventSystem. With no EventSystem, or no
 * raycast result, the touch misses.
 */
using System.Collections.Generic;
using TouchScript;
using TouchScript.Hit;
using TouchScript.Layers;
using UnityEngine;
using UnityEngine.EventSystems;

namespace TouchScript.Layers
{
    /// <summary>
    /// Layer that reports a hit when a touch lands on an element of the current <see cref="EventSystem"/>.
    /// </summary>
    /// <seealso cref="TouchScript.Layers.TouchLayer" />
    public class UILayer : TouchLayer
    {
        #region Event handlers

        /// <inheritdoc />
        protected override void setName()
        {
        }

        /// <inheritdoc />
        protected override TouchLayer.LayerHitResult beginTouch(ITouch touch, out ITouchHit hit)
        {
            // No hit object is ever produced, so only the Hit or Miss result reports the UI
            // contact.
            hit = null;

            var eventSystem = EventSystem.current;
            if (eventSystem != null)
            {
                var data = new PointerEventData(eventSystem);
                data.position = touch.Position;

                var raycastResult = new List<RaycastResult>();
                eventSystem.RaycastAll(data, raycastResult);

                // Any result from any raycaster counts, whichever object it found.
                if (raycastResult.Count > 0)
                {
                    return LayerHitResult.Hit;
                }
            }
            
            return LayerHitResult.Miss;
        }

        #endregion
    }
}
