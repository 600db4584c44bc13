public interface Observer
{
    /// <summary>
    /// Interface for Entities that wants to observe other entities
    /// </summary>
    void notify();
   
}
