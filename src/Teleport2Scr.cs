using UnityEngine;

/// <summary>
/// While a collider stays inside the trigger, it is moved to newPlace on every axis whose f flag is
/// false. A true flag keeps that coordinate.
/// </summary>
public class Teleport2Scr : MonoBehaviour
{
    public Vector3 newPlace; // новое место телепорта
    Vector3 vec; // временный вектор
    public bool fX;
    public bool fY;
    public bool fZ;

    void OnTriggerStay2D(Collider2D other)
    {
        // Colliders named GroundCheck are ignored, so only the owning object itself is moved.
        if (other.name == "GroundCheck")
        {
            return;
        }
        // если двигающийся объект заработал соприкосновение с триггером телепорта, то
        // мы сохраняем его координаты во временный вектор
        vec = other.transform.position;
        if (!fX)
        {
            // заменяем координату X временного вектора на координату X вектора телепорта
            vec.x = newPlace.x;
        }
        if (!fY)
        {
            // заменяем координату Y временного вектора на координату Y вектора телепорта
            vec.y = newPlace.y;
        }
        if (!fZ)
        {
            // заменяем координату Z временного вектора на координату Z вектора телепорта
            vec.z = newPlace.z;
        }
        // применяем изменённый временный вектор к позиции объекта и таким образом перемещаем его
        other.transform.position = vec;
    }
}
