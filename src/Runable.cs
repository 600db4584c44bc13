public interface Runable
{
    /// <summary>
    /// Interface for everything that can be called
    /// </summary>
    void run();
}
