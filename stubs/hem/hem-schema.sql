-- Stand-in for the HEM tracker's database (an outside program): only the tables and columns
-- that the PT3 conversion (TestA) reads and writes.
CREATE TABLE players (player_id serial PRIMARY KEY, site_id integer NOT NULL, playername text NOT NULL,
  cashhands integer NOT NULL, tourneyhands integer NOT NULL, playertype_id integer NOT NULL);
CREATE TABLE aliases (aliasplayer_id integer NOT NULL, player_id integer NOT NULL);
CREATE TABLE hemplayernotes (note_id serial PRIMARY KEY, player_id integer NOT NULL, note text NOT NULL, icon_id integer NOT NULL);
