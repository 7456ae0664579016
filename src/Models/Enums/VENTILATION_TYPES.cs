/*
 * Values are implicit, 0 to 8 in declaration order, so inserting members renumbers later ones.
 */
namespace TelriVex.Models.Enums
{
   public enum VENTILATION_TYPES {
      Unknown,
      SystemAir,
      NilanOld,
      NilanNew,
      AirMaster,
      Exhausto,
      PMLuft,
      Swegon,
      ExhaustoExCon,
   }
}
