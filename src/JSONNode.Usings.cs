// The JSON library's names for the files that use them without a using.
global using SimpleJSON;
