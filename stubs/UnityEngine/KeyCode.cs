// Stand-in for the game engine: the keys the host can press.
namespace UnityEngine
{
    public enum KeyCode
    {
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Space, Escape, Return, LeftArrow, RightArrow, UpArrow, DownArrow
    }
}
