/*
 * Drives one draggable picture card in a Unity UI list. Init loads the capture's picture into the
 * RawImage and links the card to its selection controller. While the card is not being dragged,
 * Update eases it toward a target position that the controller sets. Update also eases the inner
 * content's scale according to slot membership and drag state. Drag events are passed on to any
 * enclosing ScrollRect, and the start and end of each drag are reported to the controller.
 */
using MinoVo;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using RectTransformExtensions;

namespace PictureSelection
{
    public class PictureController : MonoBehaviour , IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public GameObject scalingContent;
        public RawImage image;
		public Animator animator;
        
		[HideInInspector]
        public PictureSelectionController selectionController;
		[HideInInspector]
		public Capture capture;
		[HideInInspector]
		public SlotController slot;

        private RectTransform rectTransform;
        private Vector2 targetPosition;

        /// <summary>
        /// Holds the current animated scale; Update eases this value toward its goal rather than
        /// reading the scale back from the transform.
        /// </summary>
        private float scale;
        private bool isDragging = false;
        private Vector2 dragPoint = new Vector2();

        private ScrollRect dragScrollRect;
        
        void Awake()
        {
        	// A null slot means the picture is not in a slot, which keeps its goal scale at 1.
        	slot = null;

            rectTransform = transform as RectTransform;
            // we don't like to start at 0,0,0
            targetPosition = rectTransform.localPosition;

            scale = 1f;

            isDragging = false;

            dragScrollRect = null;
        }

        void Update()
        {
        	// if the picture is not dragged, we smoothly move it towards its target position
            if (!isDragging)
            {
                // Frame-rate independent exponential smoothing: with movementStrength 10 and
                // deltaTime 0.1, t = 1 - e^-1 ≈ 0.63, so the picture covers about 63% of the
                // remaining distance this frame.
                var t = 1f - Mathf.Exp(-Time.deltaTime * selectionController.movementStrength);
                rectTransform.localPosition = Vector2.Lerp(rectTransform.localPosition, targetPosition, t);
            }

            // scaling animation of the picture
            // picture is scaled smoothly until reaching scale
            // scale depends on the state of the picture:
            // -if not dragging and in the slot: scale up
            // -if not dragging and not in the slot: default scale
            // -if dragging above the slot: scale up (can be dropped)
            // -if dragging outside the slot: midway scaling
            float newScale = 1f;
            if (slot != null)
            {
                if (isDragging)
                {
                    // In this branch the code keeps the scale at 1 when the controller reports the
                    // position as deselectable, and uses the midpoint scale otherwise.
                    if (!selectionController.IsPicPosDeselectable(this))
                    {
                        // With slotScale 1.5 this gives (1 + 1.5) / 2 = 1.25.
                        newScale = (1f + selectionController.slotScale) / 2;
                    }
                }
                else
                {
                    newScale = selectionController.slotScale;
                }
            }
            var scalingRT = scalingContent.transform;
            var scaleTMath = 1f - Mathf.Exp(-Time.deltaTime * selectionController.scaleStrength);
            // Uses the same exponential easing as the movement; with scale 1, goal 1.5 and a
            // factor of 0.5, the scale becomes 1.25 this frame.
            scale += (newScale - scale) * scaleTMath;
            scalingRT.localScale = new Vector3(scale, scale, scale);
        }

        /// <summary>
        /// Update dereferences selectionController every frame, so this must run before the first
        /// Update after instantiation.
        /// </summary>
        public void Init(PictureSelectionController selectionController, Capture capture)
        {
            this.selectionController = selectionController;
			this.capture = capture;

			var texture = Util.LoadPicture(capture.Filename, true, false);
			image.texture = texture;
        }

        public void SetTargetPosition(Vector2 target)
        {
            targetPosition = target;
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            // The enclosing ScrollRect is looked up at each drag start, so dragging a picture also
            // scrolls the list that holds it.
            dragScrollRect = GetComponentInParent<ScrollRect>();
            if (dragScrollRect != null) {
                dragScrollRect.OnBeginDrag(eventData);
            }

            Debug.Assert(!isDragging);

            // Records the grab point, from which OnDrag measures each frame's offset.
            dragPoint = rectTransform.GetLocalPointerPosition(eventData);
            
            isDragging = true;
            selectionController.OnPictureBeginDrag(this, eventData);
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (dragScrollRect != null) {
                dragScrollRect.OnDrag(eventData);
            }

            Debug.Assert(isDragging);

            RectTransform curRectTransform = transform as RectTransform;
            // The offset from the grab point is added to the local position, so the grabbed spot
            // follows the pointer.
            Vector2 currentDragPoint = curRectTransform.GetLocalPointerPosition(eventData);

            // Do not just move - maintain z-component
            var delta = (Vector3)(currentDragPoint - dragPoint);

            Vector3 spritePosition = curRectTransform.localPosition;
            spritePosition += delta;
            curRectTransform.localPosition = spritePosition;
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            if (dragScrollRect) {
                dragScrollRect.OnEndDrag(eventData);
            }
            // Cleared so that the next drag looks up its ScrollRect again.
            dragScrollRect = null;

            Debug.Assert(isDragging);

            // Cleared before the controller is notified, so from the next Update the card eases
            // toward targetPosition again.
            isDragging = false;
            selectionController.OnPictureEndDrag(this, eventData);
        }

        public void OnClick()
        {
            selectionController.OnPictureDetail(capture);
        }

		public bool CanBeSelected()
		{
			// Only captures that have a main animal can be selected.
			return capture.HasMainAnimal();
		}

        public bool GetIsDragging()
        {
            return isDragging;
        }
    }
}
