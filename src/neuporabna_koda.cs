/*
 * Declares an empty class, with no fields or methods, in the TorsaVo namespace.
 */
namespace TorsaVo
{
    class neuporabna_koda
    {
    }
}
