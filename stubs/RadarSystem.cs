// Stand-in for the HUD radar, outside code: the game only switches it on and off, so it draws nothing.
public class RadarSystem : UnityEngine.MonoBehaviour
{
}
