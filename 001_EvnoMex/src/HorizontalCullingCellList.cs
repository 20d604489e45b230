/*
 * Lays out cells in a horizontal row at fixed spacing and hides those outside a visible range by
 * moving them under a disabled Canvas child. AddCell places each new cell in its slot and widens
 * the list; LateUpdate turns the visible x-range into cell indices and reparents only the cells
 * whose visibility changed. cellStart and cellEnd hold the last applied range and start at -1, so
 * no cell counts as shown before the first LateUpdate.
 */
using UnityEngine;
using System.Collections.Generic;

public class HorizontalCullingCellList : MonoBehaviour
{
    public RectTransform visibleArea;
    public float separation = 350f;

    Transform hiddenCells;

    List<GameObject> cells = new List<GameObject>();

    int cellStart = -1;
    int cellEnd = -1;

    RectTransform rectTransform;

    void Awake() {

        rectTransform = transform as RectTransform;
        CreateHiddenCellsCanvas();
    }

    public List<GameObject> GetCells() {
        return cells;
    }

    public void ClearCells() {

        foreach( var c in cells) {

            GameObject.Destroy(c);
        }

        cells.Clear();
        cellStart = -1;
        cellEnd = -1;

        UpdateSize( 0);
    }

    public void AddCell( GameObject cell) {

        var newTrans = cell.transform;
        var index = cells.Count;

        // Cells are centred in their slots: with separation 350, index 2 sits at x 875.
        newTrans.localPosition = new Vector3( index * separation + separation * 0.5f, 0f, 0f);

        bool inLocalRange = index >= cellStart && index <= cellEnd;
        newTrans.SetParent(  inLocalRange ? rectTransform : hiddenCells, false);
        cells.Add(cell);

        UpdateSize( cells.Count);
    }

    void CreateHiddenCellsCanvas() {

        var go = new GameObject( "HiddenCells");
        var canvas = go.AddComponent<Canvas>();
        // A disabled Canvas does not render its children, so cells parked here stay alive but
        // unseen.
        canvas.enabled = false;

        hiddenCells = go.transform;
        hiddenCells.SetParent( transform, false);
    }

    void UpdateSize( int cellCount) {

        var s = rectTransform.sizeDelta;
        s.x = cellCount * separation;
        rectTransform.sizeDelta = s;
    }

    void LateUpdate() {

        float rangeMin;
        float rangeMax;

        if (visibleArea != null) {

            var p = visibleArea.TransformPoint(visibleArea.rect.min);
            rangeMin = rectTransform.InverseTransformPoint(p).x;

            p = visibleArea.TransformPoint(visibleArea.rect.max);
            rangeMax = rectTransform.InverseTransformPoint(p).x;
        } else {

            Vector2 p;
            // Without a visible area, the screen width along y 0 is used; the null camera suits a
            // screen-space overlay canvas.
            RectTransformUtility.ScreenPointToLocalPointInRectangle( rectTransform, new Vector2( 0f, 0f), null, out p);
            rangeMin = p.x;

            RectTransformUtility.ScreenPointToLocalPointInRectangle( rectTransform, new Vector2( Screen.width, 0f), null, out p);
            rangeMax = p.x;
        }

        // this routine assumes cells are in ascending positions and are of equal width

        var cell0 = Mathf.FloorToInt( rangeMin / separation);
        // Floor division maps an x position to a slot index: with separation 350, a range from 500
        // to 1500 gives cells 1 to 4.
        var cell1 = Mathf.FloorToInt( rangeMax / separation);

        if (cell0 == cellStart && cell1 == cellEnd) {
            return;
        }

        var cellCount = cells.Count;
        for( int i = 0; i < cellCount; i++) {

            bool inLocalRange = i >= cell0 && i <= cell1;

            bool prevInRange = i >= cellStart && i <= cellEnd;
            if (inLocalRange != prevInRange) {
                
                cells[i].transform.SetParent(  inLocalRange ? rectTransform : hiddenCells, false);
            }
        }

        cellStart = cell0;
        cellEnd = cell1;
    }
}
