/*
 * Three numbered operations: install (0), uninstall (1) and a second uninstall variant (2).
 */
namespace MsgSpecialOfferNET
{
    enum Operation
    {
        install = 0,
        uninstall = 1,
        uninstall_without_statistic=2
    }
}
