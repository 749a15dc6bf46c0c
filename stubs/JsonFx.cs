// Stands in for the JsonFx library: no line calls it, so only its namespace is declared, for the using.
namespace JsonFx.Json {
}
