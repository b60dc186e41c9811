// The add-in imports both System.Windows.Forms and the host interop; these names mean the host's types.
global using Application = Elnerex.DalnoRix.Interop.Application;
global using Control = Elnerex.DalnoRix.Interop.Control;
