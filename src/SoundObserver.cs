public interface SoundObserver
{
    /// <summary>
    /// Interface for Entities that play sounds
    /// </summary>
    void soundNotify();
}
