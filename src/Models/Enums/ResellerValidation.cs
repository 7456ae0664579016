/*
 * Reseller validation outcomes with explicit codes 0 to 4; Unknown is the zero default.
 */
namespace TelriVex.Models.Enums
{
   public enum ResellerValidation
   {
      Unknown = 0,
      InvalidResellerId = 1,
      EmptyNote = 2,
      CreationHasFailed = 3,
      Success = 4,

   }
}
