/*
 * Lets a descriptor name itself in serialization error messages through FormatSource.
 */
namespace EvroLia.Serialization
{
    public interface ISerializationExceptionSource
    {
        string FormatSource();
    }
}
