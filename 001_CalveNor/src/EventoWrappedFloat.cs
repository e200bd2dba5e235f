// EventoWrapped<float>, the name the inspector's classes give it.
global using EventoWrappedFloat = EventoWrapped<float>;
