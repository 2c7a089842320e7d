create table alravio_movie (id integer primary key, u1 text, u3 text, u4 text, u5 text, hits int default 0);
create table alravio_key (id integer primary key, u1 text, u2 text, u4 int default 0);
