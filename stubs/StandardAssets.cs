// Stand-ins for Unity's Standard Assets, which can't be had here: the third-person character
// (only turning the body toward the move it is given), the grayscale camera effect (draws
// nothing, only enabled) and the character motor's jump flag.
using UnityEngine;

namespace UnityStandardAssets.Characters.ThirdPerson
{
    public class ThirdPersonCharacter : MonoBehaviour
    {
        public void Move(Vector3 move, bool crouch, bool jump)
        {
            var flat = new Vector3(move.x, 0, move.z);
            if (flat.magnitude > 0) transform.rotation = Quaternion.LookRotation(flat);
        }
    }
}

namespace UnityStandardAssets.ImageEffects
{
    public class Grayscale : MonoBehaviour { }
}

public class CharacterMotorC : MonoBehaviour
{
    public bool inputJump;
}
