public interface  ResetAble : Runable
{
    /// <summary>
    /// Interface for everything that wants to reset
    /// </summary>
    void reset();
}
