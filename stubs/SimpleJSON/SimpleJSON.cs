// Stand-in for the SimpleJSON library: GameManager imports its namespace but calls nothing in it.
namespace SimpleJSON { }
