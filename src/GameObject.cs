/*
 * Holds one two-dimensional position, which is set at construction and can be changed later
 * through the property.
 */
using Microsoft.Xna.Framework;

namespace Saucers
{
    public class GameObject
    {
        public Vector2 Position { get; set; }

        public GameObject(Vector2 position)
        {
            Position = position;
        }
    }
}
