/*
 * Declares an empty class in the TorsaVo namespace, with no members.
 */
namespace TorsaVo
{
    class CANopen_communication
    {
             
    }
}
