-- Stand-in for the PokerTracker 3 database (an outside program): only the tables and columns
-- that PT3Exporter reads.
CREATE TABLE player (id_player integer PRIMARY KEY, id_site smallint NOT NULL, player_name text NOT NULL,
  player_name_search text NOT NULL, id_player_alias integer NOT NULL DEFAULT 0, flg_note boolean NOT NULL DEFAULT false);
CREATE TABLE holdem_hand_summary (id_hand integer PRIMARY KEY, id_site smallint NOT NULL);
CREATE TABLE holdem_hand_histories (id_hand integer PRIMARY KEY, history text NOT NULL);
CREATE TABLE tourney_holdem_summary (id_tourney integer PRIMARY KEY, id_site smallint NOT NULL, tourney_no bigint NOT NULL);
CREATE TABLE tourney_holdem_hand_summary (id_hand integer PRIMARY KEY, id_site smallint NOT NULL, id_tourney integer NOT NULL);
CREATE TABLE tourney_holdem_hand_histories (id_hand integer PRIMARY KEY, history text NOT NULL);
CREATE TABLE tourney_holdem_results (id_tourney integer NOT NULL, id_player integer NOT NULL, id_site smallint NOT NULL, val_finish integer NOT NULL);
-- getNotes reads n.* by position: id_note, id_x, enum_type, dt_create, note.
CREATE TABLE notes (id_note integer PRIMARY KEY, id_x integer NOT NULL, enum_type text NOT NULL, dt_create timestamp NOT NULL, note text NOT NULL);
