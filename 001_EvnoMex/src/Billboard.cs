using UnityEngine;

/// <summary>
/// Принудительное выравнивание текста/иной проекции перед наблюдателем.
/// </summary>
public class Billboard : MonoBehaviour
{
    /// <summary>
    /// Цель-наблюдатель. Если не указано иное, то подразумевает, что выравнивать надо перед камерой.
    /// </summary>
    public Transform target;
    
    /// <summary>
    /// Можно ли выравнивать по вертикали.
    /// 
    /// Если true, то текст, к примеру, будет смотреть строго в сторону камеры, даже если камера находится выше.
    /// </summary>
    public bool verticalMovement = false;

    /// <summary>
    /// Координаты трансформации.
    /// </summary>
    private Transform myTransform;

    /// <summary>
    /// Дожны ли выравниваться координаты.
    /// </summary>
    private bool isVisible;

    /// <summary>
    /// Координаты оси для выравнивания.
    /// </summary>
    public Vector3 pointAxis = Vector3.back;
    /// <summary>
    /// pointAxis and upAxis describe which local axes form the mesh's face, so models with other
    /// orientations can be corrected.
    /// </summary>
    public Vector3 upAxis = Vector3.up;
	
    /// <summary>
    /// Инициализация.
    /// </summary>
	private void Start() 
    {
        // текущие координаты трансформации
        myTransform = transform;
        
        // по умолчанию цель - дефолтная камера
        if (target == null && Camera.main != null)
        {
            // If there is no main camera at Start and no target, target stays null and LateUpdate
            // throws once visible.
            target = Camera.main.transform;
        }
	}

    /// <summary>
    /// После апдейта.
    /// </summary>
    private void LateUpdate()
    {
        // выравнивание в случае отображения
        if (isVisible)
        {
            // точка для выравнивания - позиция объекта, смещенная назад по повороту цели
            var targetPos = myTransform.position + target.rotation * Vector3.back;
            // Default up is world up, keeping the object upright.
            var targetOrientation = Vector3.up;

            // если задействована вертикаль, то выравнивание происходит по всем векторам
            if (verticalMovement)
            {
                targetOrientation = target.rotation * Vector3.up;
            }
            else
            {
                // Flattening the look point to the object's height turns it about Y only.
                targetPos.y = myTransform.position.y;
            }
            
            // вычисление нового направления
            var lookPos = targetPos - myTransform.position;
            // lookPos is always the target's back vector, so the object takes the target's
            // orientation instead of pointing at its position.
            var lookDirection = Quaternion.LookRotation(lookPos, targetOrientation);
            myTransform.rotation = GetUserLookRotation(lookDirection);
        }
    }
    
    /// <summary>
    /// Получить пользовательские координаты направления обзора.
    /// </summary>
    private Quaternion GetUserLookRotation(Quaternion lookRot)
    {
        // create rotation from axis information
        var axisAdjustmentRot = Quaternion.LookRotation(pointAxis, upAxis);
        // Removes the mesh's own axis rotation so pointAxis ends up along the look direction.
        return lookRot*Quaternion.Inverse(axisAdjustmentRot);
    }

    /// <summary>
    /// Visibility is per renderer on this object and counts any camera, including the scene view.
    /// </summary>
    private void OnBecameVisible()
    {
        isVisible = true;
    }

    private void OnBecameInvisible()
    {
        isVisible = false;
    }
}
