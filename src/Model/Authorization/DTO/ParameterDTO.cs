namespace TelriVex.Model.Authorization.DTO
{
    /// <summary>
    /// A setting of a user's access to a service (ScServiceDTO.Parameters); TelriVex sends none.
    /// </summary>
    public class ParameterDTO
    {
    }
}
