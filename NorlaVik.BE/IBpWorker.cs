/*
 * Contract for a worker with one call to do its work, DoWork, and one to finish, Finalizar,
 * neither taking arguments.
 */
using NorlaVik.BE;

namespace NorlaVik.BE
{
    public interface IBpWorker
    {
        void DoWork();
        void Finalizar();
    }
}
