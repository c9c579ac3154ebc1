/* Stand-in for acedTrans of the CAD host's accore.dll, built to libaccore.so (Mono resolves
 * DllImport("accore.dll") to it). World, user and display coordinates are one system in the
 * host stand-in, so translating a point between any two of them copies it. */
int acedTrans(const double *point, const void *from, const void *to, int disp, double *result)
{
    (void)from; (void)to; (void)disp;
    result[0] = point[0];
    result[1] = point[1];
    result[2] = point[2];
    return 5100; /* RTNORM */
}
